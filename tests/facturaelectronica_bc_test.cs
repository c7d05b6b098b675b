/*
 * xUnit builds a new instance per test, so each test gets its own temporary SQLite file, filled
 * from FacturaElectronica.sql plus two rows that share company 1 and one date, with header ids 7
 * and 8. Tests load a key through ScanKeyStart0173, then check RcdFound73, the loaded attributes
 * and the private null flags.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Xunit;
namespace GeneXus.Programs {
	public class facturaelectronica_bc_test
	{
		/// <summary>
		/// Gives the tests a public next that calls ScanKeyNext0173 to advance the open scan.
		/// </summary>
		class facturaelectronica_bc_scan : facturaelectronica_bc
		{
			public void next( )
			{
				ScanKeyNext0173( );
			}
		}

		public facturaelectronica_bc_test( )
		{
			string file = Path.GetTempFileName( );
			// Must be set before any scan runs, because the data store opens a connection from
			// GX_CONNECTION each time it executes a cursor.
			Environment.SetEnvironmentVariable("GX_CONNECTION", "Data Source=" + file);
			using SqliteConnection connection = new SqliteConnection("Data Source=" + file);
			connection.Open( );
			// Row 7 leaves FEIDDocFchVenc and the QR columns NULL, and row 8 leaves FEIDDocFchEmis
			// NULL, so each null case has a row to check.
			new SqliteCommand(File.ReadAllText("FacturaElectronica.sql") + "INSERT INTO FacturaElectronica (EmpresaId, FEFechaAlta, FECabId, FEIDDocSerie, FETOTMntTotal, FEIDDocFchEmis, FEIDDocFchVenc, FEPDFName, FEQRImageName, FEQRImageType) VALUES "
				+ "(1, '2026-01-15 00:00:00', 7, 'A', 10, '2026-01-15 00:00:00', NULL, 'a.pdf', NULL, NULL), (1, '2026-01-15 00:00:00', 8, 'B', 1234.56, NULL, '2026-02-15 00:00:00', 'b.pdf', 'qr.png', 'png')", connection).ExecuteNonQuery( );
		}

		static facturaelectronica_bc_scan key( long cabId )
		{
			facturaelectronica_bc_scan fe = new facturaelectronica_bc_scan( );
			fe.A1EmpresaId = 1;
			fe.A2FEFechaAlta = new DateTime(2026, 1, 15);
			fe.A3FECabId = cabId;
			fe.ScanKeyStart0173( );
			return fe;
		}

		static object flag( facturaelectronica_bc fe, string name )
		{
			// An unknown name makes GetField return null, so GetValue throws instead of an
			// assertion failing.
			return typeof(facturaelectronica_bc).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fe);
		}

		[Fact]
		public void ScanKeyStart0173_loads_the_row_of_the_key( )
		{
			facturaelectronica_bc_scan fe = key(8);
			Assert.Equal(1, fe.RcdFound73);
			Assert.Equal("B", fe.A5FEIDDocSerie);
			Assert.Equal(1234.56m, fe.A48FETOTMntTotal);
			Assert.Equal(new DateTime(2026, 2, 15), fe.A13FEIDDocFchVenc);
			Assert.Equal(DateTime.MinValue, fe.A7FEIDDocFchEmis);
			Assert.Equal(true, flag(fe, "n7FEIDDocFchEmis"));
			Assert.Equal(false, flag(fe, "n13FEIDDocFchVenc"));
			Assert.Equal("b.pdf", fe.A420FEPDF_Filename);
			Assert.Equal("png", fe.A314FEQRImage_Filetype);
			Assert.Equal("qr.png", fe.A314FEQRImage_Filename);
			Assert.Equal(0, key(9).RcdFound73);
		}

		[Fact]
		public void ScanKeyNext0173_finds_no_second_row_for_a_whole_key( )
		{
			facturaelectronica_bc_scan fe = key(7);
			Assert.Equal(1, fe.RcdFound73);
			fe.next( );
			Assert.Equal(0, fe.RcdFound73);
		}
	}
}
