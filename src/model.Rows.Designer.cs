namespace LiAr {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class model : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class headerRow : global::System.Data.DataRow {

            private headerDataTable tableheader;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal headerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableheader = ((headerDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string caption {
                get {
                    return ((string)(this[this.tableheader.captionColumn]));
                }
                set {
                    this[this.tableheader.captionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string name {
                get {
                    return ((string)(this[this.tableheader.nameColumn]));
                }
                set {
                    this[this.tableheader.nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string version {
                get {
                    return ((string)(this[this.tableheader.versionColumn]));
                }
                set {
                    this[this.tableheader.versionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string info {
                get {
                    return ((string)(this[this.tableheader.infoColumn]));
                }
                set {
                    this[this.tableheader.infoColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string support {
                get {
                    return ((string)(this[this.tableheader.supportColumn]));
                }
                set {
                    this[this.tableheader.supportColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string website {
                get {
                    return ((string)(this[this.tableheader.websiteColumn]));
                }
                set {
                    this[this.tableheader.websiteColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtypesRow : global::System.Data.DataRow {

            private boxtypesDataTable tableboxtypes;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal boxtypesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableboxtypes = ((boxtypesDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int boxtypes_Id {
                get {
                    return ((int)(this[this.tableboxtypes.boxtypes_IdColumn]));
                }
                set {
                    this[this.tableboxtypes.boxtypes_IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtypeRow[] GetboxtypeRows() {
                if ((this.Table.ChildRelations["boxtypes_boxtype"] == null)) {
                    return new boxtypeRow[0];
                }
                else {
                    return ((boxtypeRow[])(base.GetChildRows(this.Table.ChildRelations["boxtypes_boxtype"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtypeRow : global::System.Data.DataRow {

            private boxtypeDataTable tableboxtype;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal boxtypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableboxtype = ((boxtypeDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int boxtype_Id {
                get {
                    return ((int)(this[this.tableboxtype.boxtype_IdColumn]));
                }
                set {
                    this[this.tableboxtype.boxtype_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int boxtypes_Id {
                get {
                    try {
                        return ((int)(this[this.tableboxtype.boxtypes_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'boxtypes_Id\' in table \'boxtype\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableboxtype.boxtypes_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string caption {
                get {
                    return ((string)(this[this.tableboxtype.captionColumn]));
                }
                set {
                    this[this.tableboxtype.captionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string name {
                get {
                    return ((string)(this[this.tableboxtype.nameColumn]));
                }
                set {
                    this[this.tableboxtype.nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nextpivot {
                get {
                    return ((string)(this[this.tableboxtype.nextpivotColumn]));
                }
                set {
                    this[this.tableboxtype.nextpivotColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string centerofmass {
                get {
                    return ((string)(this[this.tableboxtype.centerofmassColumn]));
                }
                set {
                    this[this.tableboxtype.centerofmassColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal weight {
                get {
                    return ((decimal)(this[this.tableboxtype.weightColumn]));
                }
                set {
                    this[this.tableboxtype.weightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string gains {
                get {
                    try {
                        return ((string)(this[this.tableboxtype.gainsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'gains\' in table \'boxtype\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableboxtype.gainsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string delays {
                get {
                    try {
                        return ((string)(this[this.tableboxtype.delaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'delays\' in table \'boxtype\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableboxtype.delaysColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string color {
                get {
                    try {
                        return ((string)(this[this.tableboxtype.colorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'color\' in table \'boxtype\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableboxtype.colorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string splaytypes {
                get {
                    try {
                        return ((string)(this[this.tableboxtype.splaytypesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'splaytypes\' in table \'boxtype\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableboxtype.splaytypesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtypesRow boxtypesRow {
                get {
                    return ((boxtypesRow)(this.GetParentRow(this.Table.ParentRelations["boxtypes_boxtype"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["boxtypes_boxtype"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isboxtypes_IdNull() {
                return this.IsNull(this.tableboxtype.boxtypes_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setboxtypes_IdNull() {
                this[this.tableboxtype.boxtypes_IdColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsgainsNull() {
                return this.IsNull(this.tableboxtype.gainsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetgainsNull() {
                this[this.tableboxtype.gainsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdelaysNull() {
                return this.IsNull(this.tableboxtype.delaysColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdelaysNull() {
                this[this.tableboxtype.delaysColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscolorNull() {
                return this.IsNull(this.tableboxtype.colorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcolorNull() {
                this[this.tableboxtype.colorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssplaytypesNull() {
                return this.IsNull(this.tableboxtype.splaytypesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsplaytypesNull() {
                this[this.tableboxtype.splaytypesColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sourceRow[] GetsourceRows() {
                if ((this.Table.ChildRelations["boxtype_source"] == null)) {
                    return new sourceRow[0];
                }
                else {
                    return ((sourceRow[])(base.GetChildRows(this.Table.ChildRelations["boxtype_source"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtype_drawingRow[] Getboxtype_drawingRows() {
                if ((this.Table.ChildRelations["boxtype_boxtype_drawing"] == null)) {
                    return new boxtype_drawingRow[0];
                }
                else {
                    return ((boxtype_drawingRow[])(base.GetChildRows(this.Table.ChildRelations["boxtype_boxtype_drawing"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class sourceRow : global::System.Data.DataRow {

            private sourceDataTable tablesource;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal sourceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablesource = ((sourceDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int boxtype_Id {
                get {
                    try {
                        return ((int)(this[this.tablesource.boxtype_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'boxtype_Id\' in table \'source\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesource.boxtype_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string name {
                get {
                    return ((string)(this[this.tablesource.nameColumn]));
                }
                set {
                    this[this.tablesource.nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string point {
                get {
                    return ((string)(this[this.tablesource.pointColumn]));
                }
                set {
                    this[this.tablesource.pointColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string angles {
                get {
                    return ((string)(this[this.tablesource.anglesColumn]));
                }
                set {
                    this[this.tablesource.anglesColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sourcetype {
                get {
                    return ((string)(this[this.tablesource.sourcetypeColumn]));
                }
                set {
                    this[this.tablesource.sourcetypeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string gains {
                get {
                    try {
                        return ((string)(this[this.tablesource.gainsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'gains\' in table \'source\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablesource.gainsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtypeRow boxtypeRow {
                get {
                    return ((boxtypeRow)(this.GetParentRow(this.Table.ParentRelations["boxtype_source"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["boxtype_source"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isboxtype_IdNull() {
                return this.IsNull(this.tablesource.boxtype_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setboxtype_IdNull() {
                this[this.tablesource.boxtype_IdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsgainsNull() {
                return this.IsNull(this.tablesource.gainsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetgainsNull() {
                this[this.tablesource.gainsColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtype_drawingRow : global::System.Data.DataRow {

            private boxtype_drawingDataTable tableboxtype_drawing;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal boxtype_drawingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableboxtype_drawing = ((boxtype_drawingDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int boxtype_drawing_Id {
                get {
                    return ((int)(this[this.tableboxtype_drawing.boxtype_drawing_IdColumn]));
                }
                set {
                    this[this.tableboxtype_drawing.boxtype_drawing_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int boxtype_Id {
                get {
                    try {
                        return ((int)(this[this.tableboxtype_drawing.boxtype_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'boxtype_Id\' in table \'boxtype_drawing\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableboxtype_drawing.boxtype_IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtypeRow boxtypeRow {
                get {
                    return ((boxtypeRow)(this.GetParentRow(this.Table.ParentRelations["boxtype_boxtype_drawing"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["boxtype_boxtype_drawing"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isboxtype_IdNull() {
                return this.IsNull(this.tableboxtype_drawing.boxtype_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setboxtype_IdNull() {
                this[this.tableboxtype_drawing.boxtype_IdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtype_draw_pointRow[] Getboxtype_draw_pointRows() {
                if ((this.Table.ChildRelations["boxtype_drawing_boxtype_draw_point"] == null)) {
                    return new boxtype_draw_pointRow[0];
                }
                else {
                    return ((boxtype_draw_pointRow[])(base.GetChildRows(this.Table.ChildRelations["boxtype_drawing_boxtype_draw_point"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtype_draw_pointRow : global::System.Data.DataRow {

            private boxtype_draw_pointDataTable tableboxtype_draw_point;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal boxtype_draw_pointRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableboxtype_draw_point = ((boxtype_draw_pointDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string boxtype_draw_point_value {
                get {
                    return ((string)(this[this.tableboxtype_draw_point.boxtype_draw_point_valueColumn]));
                }
                set {
                    this[this.tableboxtype_draw_point.boxtype_draw_point_valueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int boxtype_drawing_Id {
                get {
                    try {
                        return ((int)(this[this.tableboxtype_draw_point.boxtype_drawing_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'boxtype_drawing_Id\' in table \'boxtype_draw_point\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableboxtype_draw_point.boxtype_drawing_IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtype_drawingRow boxtype_drawingRow {
                get {
                    return ((boxtype_drawingRow)(this.GetParentRow(this.Table.ParentRelations["boxtype_drawing_boxtype_draw_point"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["boxtype_drawing_boxtype_draw_point"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isboxtype_drawing_IdNull() {
                return this.IsNull(this.tableboxtype_draw_point.boxtype_drawing_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setboxtype_drawing_IdNull() {
                this[this.tableboxtype_draw_point.boxtype_drawing_IdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class framesRow : global::System.Data.DataRow {

            private framesDataTable tableframes;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal framesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableframes = ((framesDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int frames_Id {
                get {
                    return ((int)(this[this.tableframes.frames_IdColumn]));
                }
                set {
                    this[this.tableframes.frames_IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frameRow[] GetframeRows() {
                if ((this.Table.ChildRelations["frames_frame"] == null)) {
                    return new frameRow[0];
                }
                else {
                    return ((frameRow[])(base.GetChildRows(this.Table.ChildRelations["frames_frame"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class frameRow : global::System.Data.DataRow {

            private frameDataTable tableframe;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal frameRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableframe = ((frameDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int frame_Id {
                get {
                    return ((int)(this[this.tableframe.frame_IdColumn]));
                }
                set {
                    this[this.tableframe.frame_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int frames_Id {
                get {
                    try {
                        return ((int)(this[this.tableframe.frames_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'frames_Id\' in table \'frame\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableframe.frames_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string caption {
                get {
                    return ((string)(this[this.tableframe.captionColumn]));
                }
                set {
                    this[this.tableframe.captionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string name {
                get {
                    return ((string)(this[this.tableframe.nameColumn]));
                }
                set {
                    this[this.tableframe.nameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte type {
                get {
                    return ((byte)(this[this.tableframe.typeColumn]));
                }
                set {
                    this[this.tableframe.typeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string nextpivot {
                get {
                    return ((string)(this[this.tableframe.nextpivotColumn]));
                }
                set {
                    this[this.tableframe.nextpivotColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string centerofmass {
                get {
                    return ((string)(this[this.tableframe.centerofmassColumn]));
                }
                set {
                    this[this.tableframe.centerofmassColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal weight {
                get {
                    return ((decimal)(this[this.tableframe.weightColumn]));
                }
                set {
                    this[this.tableframe.weightColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string color {
                get {
                    try {
                        return ((string)(this[this.tableframe.colorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'color\' in table \'frame\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableframe.colorColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public framesRow framesRow {
                get {
                    return ((framesRow)(this.GetParentRow(this.Table.ParentRelations["frames_frame"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["frames_frame"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isframes_IdNull() {
                return this.IsNull(this.tableframe.frames_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setframes_IdNull() {
                this[this.tableframe.frames_IdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscolorNull() {
                return this.IsNull(this.tableframe.colorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcolorNull() {
                this[this.tableframe.colorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frame_drawingRow[] Getframe_drawingRows() {
                if ((this.Table.ChildRelations["frame_frame_drawing"] == null)) {
                    return new frame_drawingRow[0];
                }
                else {
                    return ((frame_drawingRow[])(base.GetChildRows(this.Table.ChildRelations["frame_frame_drawing"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pinpointsRow[] GetpinpointsRows() {
                if ((this.Table.ChildRelations["frame_pinpoints"] == null)) {
                    return new pinpointsRow[0];
                }
                else {
                    return ((pinpointsRow[])(base.GetChildRows(this.Table.ChildRelations["frame_pinpoints"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class frame_drawingRow : global::System.Data.DataRow {

            private frame_drawingDataTable tableframe_drawing;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal frame_drawingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableframe_drawing = ((frame_drawingDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int frame_drawing_Id {
                get {
                    return ((int)(this[this.tableframe_drawing.frame_drawing_IdColumn]));
                }
                set {
                    this[this.tableframe_drawing.frame_drawing_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int frame_Id {
                get {
                    try {
                        return ((int)(this[this.tableframe_drawing.frame_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'frame_Id\' in table \'frame_drawing\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableframe_drawing.frame_IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frameRow frameRow {
                get {
                    return ((frameRow)(this.GetParentRow(this.Table.ParentRelations["frame_frame_drawing"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["frame_frame_drawing"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isframe_IdNull() {
                return this.IsNull(this.tableframe_drawing.frame_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setframe_IdNull() {
                this[this.tableframe_drawing.frame_IdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frame_draw_pointRow[] Getframe_draw_pointRows() {
                if ((this.Table.ChildRelations["frame_drawing_frame_draw_point"] == null)) {
                    return new frame_draw_pointRow[0];
                }
                else {
                    return ((frame_draw_pointRow[])(base.GetChildRows(this.Table.ChildRelations["frame_drawing_frame_draw_point"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class frame_draw_pointRow : global::System.Data.DataRow {

            private frame_draw_pointDataTable tableframe_draw_point;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal frame_draw_pointRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableframe_draw_point = ((frame_draw_pointDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string frame_draw_point_value {
                get {
                    return ((string)(this[this.tableframe_draw_point.frame_draw_point_valueColumn]));
                }
                set {
                    this[this.tableframe_draw_point.frame_draw_point_valueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int frame_drawing_Id {
                get {
                    try {
                        return ((int)(this[this.tableframe_draw_point.frame_drawing_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'frame_drawing_Id\' in table \'frame_draw_point\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableframe_draw_point.frame_drawing_IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frame_drawingRow frame_drawingRow {
                get {
                    return ((frame_drawingRow)(this.GetParentRow(this.Table.ParentRelations["frame_drawing_frame_draw_point"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["frame_drawing_frame_draw_point"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isframe_drawing_IdNull() {
                return this.IsNull(this.tableframe_draw_point.frame_drawing_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setframe_drawing_IdNull() {
                this[this.tableframe_draw_point.frame_drawing_IdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class pinpointsRow : global::System.Data.DataRow {

            private pinpointsDataTable tablepinpoints;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal pinpointsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablepinpoints = ((pinpointsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int pinpoints_Id {
                get {
                    return ((int)(this[this.tablepinpoints.pinpoints_IdColumn]));
                }
                set {
                    this[this.tablepinpoints.pinpoints_IdColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int frame_Id {
                get {
                    try {
                        return ((int)(this[this.tablepinpoints.frame_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'frame_Id\' in table \'pinpoints\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepinpoints.frame_IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frameRow frameRow {
                get {
                    return ((frameRow)(this.GetParentRow(this.Table.ParentRelations["frame_pinpoints"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["frame_pinpoints"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isframe_IdNull() {
                return this.IsNull(this.tablepinpoints.frame_IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setframe_IdNull() {
                this[this.tablepinpoints.frame_IdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pinpointRow[] GetpinpointRows() {
                if ((this.Table.ChildRelations["pinpoints_pinpoint"] == null)) {
                    return new pinpointRow[0];
                }
                else {
                    return ((pinpointRow[])(base.GetChildRows(this.Table.ChildRelations["pinpoints_pinpoint"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class pinpointRow : global::System.Data.DataRow {

            private pinpointDataTable tablepinpoint;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal pinpointRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablepinpoint = ((pinpointDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pinpoint_value {
                get {
                    return ((string)(this[this.tablepinpoint.pinpoint_valueColumn]));
                }
                set {
                    this[this.tablepinpoint.pinpoint_valueColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int pinpoints_Id {
                get {
                    try {
                        return ((int)(this[this.tablepinpoint.pinpoints_IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pinpoints_Id\' in table \'pinpoint\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablepinpoint.pinpoints_IdColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
