// Stand-in for the GeneXus runtime, which no registry serves: only the members this project calls.
// Its data store runs each cursor's SQL on SQLite (Microsoft.Data.Sqlite); the connection string is GX_CONNECTION.
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
namespace GeneXus.Utils { }
namespace GeneXus.Procedure { }
namespace GeneXus.Application {
	public interface IGxSilentTrn { }
}
namespace GeneXus.Http {
	public class GXHttpHandler { }
}
namespace GeneXus.Db {
	public record Cursor( string Name, string Sql );

	public interface IDataStoreHelper
	{
		Cursor[] getCursors( );
	}

	public interface IDataStoreProvider
	{
		void execute( int cursor, Object[] parms );
		void readNext( int cursor );
		int getStatus( int cursor );
	}

	public class DataStoreProvider : IDataStoreProvider
	{
		private object owner ;
		private Cursor[] cursors ;
		private SqliteDataReader[] readers ;
		private int[] status ;

		public DataStoreProvider( object owner, IDataStoreHelper helper )
		{
			this.owner = owner;
			cursors = helper.getCursors( );
			readers = new SqliteDataReader[cursors.Length];
			status = new int[cursors.Length];
		}

		public void execute( int cursor, Object[] parms )
		{
			readers[cursor]?.Dispose( );
			SqliteConnection connection = new SqliteConnection(Environment.GetEnvironmentVariable("GX_CONNECTION"));
			connection.Open( );
			SqliteCommand command = new SqliteCommand(cursors[cursor].Sql, connection);
			for ( int i = 0; i < parms.Length; i++ )
				command.Parameters.AddWithValue("@" + i, parms[i]);
			readers[cursor] = command.ExecuteReader(CommandBehavior.CloseConnection);
			readNext(cursor);
		}

		public void readNext( int cursor )
		{
			SqliteDataReader reader = readers[cursor];
			status[cursor] = reader.Read( ) ? 0 : 101;
			if ( status[cursor] == 101 )
				return;
			for ( Type type = owner.GetType( ); type != null; type = type.BaseType )
				foreach ( FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) )
				{
					Match buffer = Regex.Match(field.Name, "^" + cursors[cursor].Name + "_([An])[0-9]+(.+)$");
					if ( !buffer.Success )
						continue;
					int column = reader.GetOrdinal(buffer.Groups[2].Value);
					Type element = field.FieldType.GetElementType( );
					Array value = Array.CreateInstance(element, 1);
					if ( buffer.Groups[1].Value == "n" )
						value.SetValue(reader.IsDBNull(column), 0);
					else if ( !reader.IsDBNull(column) )
						value.SetValue(Convert.ChangeType(reader.GetValue(column), element, CultureInfo.InvariantCulture), 0);
					else if ( element == typeof(string) )
						value.SetValue("", 0);
					field.SetValue(owner, value);
				}
		}

		public int getStatus( int cursor )
		{
			return status[cursor];
		}
	}
}
