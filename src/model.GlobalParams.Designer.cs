using System.Data;

#pragma warning disable 1591

namespace LiAr {
public partial class model {

	///<summary>
	///Represents the strongly named DataTable class.
	///</summary>
	private class globalparamsDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public globalparamsDataTable() {
			this.TableName = "globalparams";
		}
	}
}
}
