using System.Data;

#pragma warning disable 1591

public class model {

	///<summary>
	///Represents the strongly named DataTable class.
	///</summary>
	private class globalparamsDataTable {
	}
}
