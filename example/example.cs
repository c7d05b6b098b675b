/*
 * Looks up one row by the key in the first three command-line arguments, a company id, an
 * invariant-culture date and a header id, and prints "not found" or a one-line invariant-formatted
 * summary.
 */
using System;
using System.Globalization;
namespace GeneXus.Programs {
	public class facturaelectronica_example
	{
		public static void Main( string[] args )
		{
			facturaelectronica_bc fe = new facturaelectronica_bc( );
			fe.A1EmpresaId = long.Parse(args[0]);
			fe.A2FEFechaAlta = DateTime.Parse(args[1], CultureInfo.InvariantCulture);
			fe.A3FECabId = long.Parse(args[2]);
			fe.ScanKeyStart0173( );
			if ( fe.RcdFound73 == 0 )
				Console.WriteLine("not found");
			else
				Console.WriteLine(FormattableString.Invariant($"CFE {fe.A4FEIDDocTipoCFE} {fe.A5FEIDDocSerie}-{fe.A6FEIDDocNro} {fe.A15FEEMIRznSoc} -> {fe.A28FERECRznSocRecep} {fe.A34FETOTTpoMoneda} {fe.A48FETOTMntTotal}"));
		}
	}
}
