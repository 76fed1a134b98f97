// Stands in for System.Data.OleDb with the Jet 4.0 provider (Microsoft.Jet.OLEDB.4.0), which Mono
// does not have (every OleDb constructor throws there). Only the members that ClientCache uses
// are here, in ClientCache's own namespace so that its code binds to them; the work is handed on to
// SQLite through Mono.Data.Sqlite. The cache file keeps its .mdb name but is an SQLite database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Mileren.Edr.Client.Cache
{
	public enum OleDbType
	{
		SmallInt = 2, Integer = 3, Double = 5, Currency = 6, BSTR = 8, UnsignedTinyInt = 17, BigInt = 20,
		Binary = 128, Numeric = 131, DBDate = 133, DBTimeStamp = 135, VarChar = 200, VarWChar = 202
	}

	public static class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid( "c8b52229-5cf3-11ce-ade5-00aa0044773d" );
	}

	/// <summary>
	/// An engine error, reported the way Jet reports it: a missing table has Jet's "no such table"
	/// code, every other error the generic one.
	/// </summary>
	public class OleDbException : ExternalException
	{
		internal OleDbException( SqliteException e ) : base( e.Message, e )
		{
			Source = "Microsoft JET Database Engine";
			HResult = e.Message.Contains( "no such table" ) ? -2147217865 : -2147467259;
		}

		internal static T Run<T>( Func<T> work )
		{
			try
			{
				return work();
			}
			catch( SqliteException e )
			{
				throw new OleDbException( e );
			}
		}
	}

	public class OleDbConnection
	{
		internal readonly SqliteConnection Native;
		internal readonly List<SqliteDataReader> Readers = new List<SqliteDataReader>();

		/// <summary>
		/// Takes Jet's "Data Source=file"; like Jet, opening a file that does not exist fails.
		/// </summary>
		public OleDbConnection( string connectionString )
		{
			string file = Regex.Match( connectionString, "Data Source=([^;]*)" ).Groups[1].Value;
			Native = new SqliteConnection( "Data Source=" + file.Replace( '\\', '/' ) + ";FailIfMissing=True" );
		}

		public ConnectionState State
		{
			get { return Native.State; }
		}

		public void Open()
		{
			OleDbException.Run( () => { Native.Open(); return 0; } );
		}

		/// <summary>
		/// Closing the connection also closes the readers left open on it.
		/// </summary>
		public void Close()
		{
			foreach( SqliteDataReader r in Readers )
				r.Close();
			Readers.Clear();
			Native.Close();
		}

		public OleDbCommand CreateCommand()
		{
			return new OleDbCommand( "", this );
		}

		/// <summary>
		/// Only the Tables schema: one row per user table, TABLE_NAME and TABLE_TYPE "TABLE".
		/// </summary>
		public DataTable GetOleDbSchemaTable( Guid schema, object[] restrictions )
		{
			DataTable t = new DataTable( "Tables" );
			OleDbException.Run( () => new SqliteDataAdapter( "SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE"
				+ " FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'", Native ).Fill( t ) );
			return t;
		}
	}

	public class OleDbParameter
	{
		public OleDbParameter()
		{
			OleDbType = OleDbType.VarWChar;
		}

		public OleDbParameter( string name, OleDbType dataType, int size, string srcColumn )
		{
			ParameterName = name;
			OleDbType = dataType;
			Size = size;
			SourceColumn = srcColumn;
		}

		public ParameterDirection Direction { get; set; }
		public string ParameterName { get; set; }
		public OleDbType OleDbType { get; set; }
		public int Size { get; set; }
		public string SourceColumn { get; set; }
		public object Value { get; set; }

		/// <summary>
		/// The value converted to the parameter's type, as the provider converts it before binding.
		/// </summary>
		internal object Bound()
		{
			if( Value == null || Value == DBNull.Value )
				return DBNull.Value;
			switch( OleDbType )
			{
				case OleDbType.Currency:
				case OleDbType.Numeric:
					return Convert.ToDecimal( Value );
				case OleDbType.Double:
					return Convert.ToDouble( Value );
				case OleDbType.SmallInt:
					return Convert.ToInt16( Value );
				case OleDbType.Integer:
					return Convert.ToInt32( Value );
				case OleDbType.BigInt:
					return Convert.ToInt64( Value );
				case OleDbType.UnsignedTinyInt:
					return Convert.ToByte( Value );
				case OleDbType.DBDate:
				case OleDbType.DBTimeStamp:
					return Convert.ToDateTime( Value );
				case OleDbType.Binary:
					return Value;
				default:
					return Convert.ToString( Value );
			}
		}
	}

	public class OleDbParameterCollection : List<OleDbParameter>
	{
		public OleDbParameter this[string name]
		{
			get { return Find( p => p.ParameterName == name ); }
		}

		public new OleDbParameter Add( OleDbParameter value )
		{
			base.Add( value );
			return value;
		}

		public OleDbParameter Add( string name, OleDbType dataType )
		{
			return Add( name, dataType, 0, null );
		}

		public OleDbParameter Add( string name, OleDbType dataType, int size, string srcColumn )
		{
			return Add( new OleDbParameter( name, dataType, size, srcColumn ) );
		}
	}

	public class OleDbCommand
	{
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
		/// <summary>
		/// A command made by OleDbCommandBuilder, used as it is.
		/// </summary>
		internal SqliteCommand Built;

		public OleDbCommand( string cmdText, OleDbConnection connection )
		{
			CommandText = cmdText;
			Connection = connection;
		}

		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		public int ExecuteNonQuery()
		{
			return OleDbException.Run( () => Native().ExecuteNonQuery() );
		}

		/// <summary>
		/// Whole numbers in the range of Jet's 32-bit Long (COUNT(*) among them) come back as int.
		/// </summary>
		public object ExecuteScalar()
		{
			object res = OleDbException.Run( () => Native().ExecuteScalar() );
			if( res is long && (long) res >= int.MinValue && (long) res <= int.MaxValue )
				return (int) (long) res;
			return res;
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteDataReader r = OleDbException.Run( () => Native().ExecuteReader() );
			Connection.Readers.Add( r );
			return new OleDbDataReader( r );
		}

		/// <summary>
		/// OLE DB binds parameters by position, so Jet's "@NAME" placeholders become "?" and the
		/// values go in the order of the collection.
		/// </summary>
		internal SqliteCommand Native()
		{
			if( Built != null )
				return Built;
			SqliteCommand cmd = new SqliteCommand( Regex.Replace( CommandText, @"@\w+", "?" ), Connection.Native );
			foreach( OleDbParameter p in parameters )
				cmd.Parameters.Add( new SqliteParameter { Value = p.Bound() } );
			return cmd;
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader( SqliteDataReader reader )
		{
			this.reader = reader;
		}

		public object this[string name]
		{
			get { return reader[name]; }
		}

		public bool Read()
		{
			return OleDbException.Run( () => reader.Read() );
		}

		public void Close()
		{
			reader.Close();
		}
	}

	public class OleDbDataAdapter
	{
		public OleDbDataAdapter( string selectCommandText, OleDbConnection selectConnection )
			: this( new OleDbCommand( selectCommandText, selectConnection ) )
		{
		}

		public OleDbDataAdapter( OleDbCommand selectCommand )
		{
			SelectCommand = selectCommand;
		}

		public OleDbCommand SelectCommand { get; set; }
		public OleDbCommand InsertCommand { get; set; }
		public OleDbCommand UpdateCommand { get; set; }
		public OleDbCommand DeleteCommand { get; set; }

		private SqliteDataAdapter native()
		{
			SqliteDataAdapter da = new SqliteDataAdapter( SelectCommand.Native() );
			da.InsertCommand = InsertCommand == null ? null : InsertCommand.Native();
			da.UpdateCommand = UpdateCommand == null ? null : UpdateCommand.Native();
			da.DeleteCommand = DeleteCommand == null ? null : DeleteCommand.Native();
			return da;
		}

		public int Fill( DataSet dataSet )
		{
			return OleDbException.Run( () => native().Fill( dataSet ) );
		}

		public int Fill( DataSet dataSet, string srcTable )
		{
			return OleDbException.Run( () => native().Fill( dataSet, srcTable ) );
		}

		public int Fill( DataTable dataTable )
		{
			return OleDbException.Run( () => native().Fill( dataTable ) );
		}

		public DataTable[] FillSchema( DataSet dataSet, SchemaType schemaType, string srcTable )
		{
			return OleDbException.Run( () => native().FillSchema( dataSet, schemaType, srcTable ) );
		}

		public DataTable FillSchema( DataTable dataTable, SchemaType schemaType )
		{
			return OleDbException.Run( () => native().FillSchema( dataTable, schemaType ) );
		}

		public int Update( DataSet dataSet, string srcTable )
		{
			return OleDbException.Run( () => native().Update( dataSet, srcTable ) );
		}

		public int Update( DataTable dataTable )
		{
			return OleDbException.Run( () => native().Update( dataTable ) );
		}
	}

	public class OleDbCommandBuilder
	{
		private readonly OleDbDataAdapter adapter;
		private SqliteCommandBuilder builder;

		public OleDbCommandBuilder( OleDbDataAdapter adapter )
		{
			this.adapter = adapter;
		}

		/// <summary>
		/// The commands are made from the adapter's SELECT as it is when they are first asked for
		/// after this call.
		/// </summary>
		public void RefreshSchema()
		{
			builder = null;
		}

		public OleDbCommand GetInsertCommand()
		{
			return wrap( () => native().GetInsertCommand() );
		}

		public OleDbCommand GetUpdateCommand()
		{
			return wrap( () => native().GetUpdateCommand() );
		}

		public OleDbCommand GetDeleteCommand()
		{
			return wrap( () => native().GetDeleteCommand() );
		}

		private SqliteCommandBuilder native()
		{
			if( builder == null )
				builder = new SqliteCommandBuilder( new SqliteDataAdapter( adapter.SelectCommand.Native() ) );
			return builder;
		}

		private OleDbCommand wrap( Func<SqliteCommand> make )
		{
			SqliteCommand cmd = OleDbException.Run( make );
			OleDbCommand res = new OleDbCommand( cmd.CommandText, adapter.SelectCommand.Connection );
			res.Built = cmd;
			return res;
		}
	}
}
