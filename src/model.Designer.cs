namespace LiAr {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("model")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class model : global::System.Data.DataSet {
        
        private headerDataTable tableheader;
        
        private boxtypesDataTable tableboxtypes;
        
        private boxtypeDataTable tableboxtype;
        
        private sourceDataTable tablesource;
        
        private boxtype_drawingDataTable tableboxtype_drawing;
        
        private boxtype_draw_pointDataTable tableboxtype_draw_point;
        
        private framesDataTable tableframes;
        
        private frameDataTable tableframe;
        
        private frame_drawingDataTable tableframe_drawing;
        
        private frame_draw_pointDataTable tableframe_draw_point;
        
        private pinpointsDataTable tablepinpoints;
        
        private pinpointDataTable tablepinpoint;
        
        private connectorsDataTable tableconnectors;
        
        private connectorDataTable tableconnector;
        
        private sourcedefsDataTable tablesourcedefs;
        
        private sourcedefDataTable tablesourcedef;
        
        private bandsDataTable tablebands;
        
        private spldataDataTable tablespldata;
        
        private globalparamsDataTable tableglobalparams;
        
        private presetsDataTable tablepresets;
        
        private presetDataTable tablepreset;
        
        private global::System.Data.DataRelation relationboxtypes_boxtype;
        
        private global::System.Data.DataRelation relationboxtype_source;
        
        private global::System.Data.DataRelation relationboxtype_boxtype_drawing;
        
        private global::System.Data.DataRelation relationboxtype_drawing_boxtype_draw_point;
        
        private global::System.Data.DataRelation relationframes_frame;
        
        private global::System.Data.DataRelation relationframe_frame_drawing;
        
        private global::System.Data.DataRelation relationframe_drawing_frame_draw_point;
        
        private global::System.Data.DataRelation relationframe_pinpoints;
        
        private global::System.Data.DataRelation relationpinpoints_pinpoint;
        
        private global::System.Data.DataRelation relationconnectors_connector;
        
        private global::System.Data.DataRelation relationsourcedefs_sourcedef;
        
        private global::System.Data.DataRelation relationsourcedef_bands;
        
        private global::System.Data.DataRelation relationbands_spldata;
        
        private global::System.Data.DataRelation relationpresets_preset;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public model() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class headerDataTable : global::System.Data.TypedTableBase<headerRow> {
            
            private global::System.Data.DataColumn columncaption;
            
            private global::System.Data.DataColumn columnname;
            
            private global::System.Data.DataColumn columnversion;
            
            private global::System.Data.DataColumn columninfo;
            
            private global::System.Data.DataColumn columnsupport;
            
            private global::System.Data.DataColumn columnwebsite;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public headerDataTable() {
                this.TableName = "header";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal headerDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected headerDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn captionColumn {
                get {
                    return this.columncaption;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn versionColumn {
                get {
                    return this.columnversion;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn infoColumn {
                get {
                    return this.columninfo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn supportColumn {
                get {
                    return this.columnsupport;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn websiteColumn {
                get {
                    return this.columnwebsite;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public headerRow this[int index] {
                get {
                    return ((headerRow)(this.Rows[index]));
                }
            }
            
            public event headerRowChangeEventHandler headerRowChanging;
            
            public event headerRowChangeEventHandler headerRowChanged;
            
            public event headerRowChangeEventHandler headerRowDeleting;
            
            public event headerRowChangeEventHandler headerRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddheaderRow(headerRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public headerRow AddheaderRow(string caption, string name, string version, string info, string support, string website) {
                headerRow rowheaderRow = ((headerRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        caption,
                        name,
                        version,
                        info,
                        support,
                        website};
                rowheaderRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowheaderRow);
                return rowheaderRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                headerDataTable cln = ((headerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new headerDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columncaption = base.Columns["caption"];
                this.columnname = base.Columns["name"];
                this.columnversion = base.Columns["version"];
                this.columninfo = base.Columns["info"];
                this.columnsupport = base.Columns["support"];
                this.columnwebsite = base.Columns["website"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columncaption = new global::System.Data.DataColumn("caption", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncaption);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnname);
                this.columnversion = new global::System.Data.DataColumn("version", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnversion);
                this.columninfo = new global::System.Data.DataColumn("info", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columninfo);
                this.columnsupport = new global::System.Data.DataColumn("support", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsupport);
                this.columnwebsite = new global::System.Data.DataColumn("website", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnwebsite);
                this.columncaption.AllowDBNull = false;
                this.columnname.AllowDBNull = false;
                this.columnversion.AllowDBNull = false;
                this.columninfo.AllowDBNull = false;
                this.columnsupport.AllowDBNull = false;
                this.columnwebsite.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public headerRow NewheaderRow() {
                return ((headerRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new headerRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(headerRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtypesDataTable : global::System.Data.TypedTableBase<boxtypesRow> {
            
            private global::System.Data.DataColumn columnboxtypes_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtypesDataTable() {
                this.TableName = "boxtypes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtypes_IdColumn {
                get {
                    return this.columnboxtypes_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnboxtypes_Id = base.Columns["boxtypes_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnboxtypes_Id = new global::System.Data.DataColumn("boxtypes_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnboxtypes_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnboxtypes_Id}, true));
                this.columnboxtypes_Id.AutoIncrement = true;
                this.columnboxtypes_Id.AllowDBNull = false;
                this.columnboxtypes_Id.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new boxtypesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(boxtypesRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtypeDataTable : global::System.Data.TypedTableBase<boxtypeRow> {
            
            private global::System.Data.DataColumn columnboxtype_Id;
            
            private global::System.Data.DataColumn columnboxtypes_Id;
            
            private global::System.Data.DataColumn columncaption;
            
            private global::System.Data.DataColumn columnname;
            
            private global::System.Data.DataColumn columnnextpivot;
            
            private global::System.Data.DataColumn columncenterofmass;
            
            private global::System.Data.DataColumn columnweight;
            
            private global::System.Data.DataColumn columngains;
            
            private global::System.Data.DataColumn columndelays;
            
            private global::System.Data.DataColumn columncolor;
            
            private global::System.Data.DataColumn columnsplaytypes;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtypeDataTable() {
                this.TableName = "boxtype";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtype_IdColumn {
                get {
                    return this.columnboxtype_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtypes_IdColumn {
                get {
                    return this.columnboxtypes_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn captionColumn {
                get {
                    return this.columncaption;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nextpivotColumn {
                get {
                    return this.columnnextpivot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn centerofmassColumn {
                get {
                    return this.columncenterofmass;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn weightColumn {
                get {
                    return this.columnweight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn gainsColumn {
                get {
                    return this.columngains;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn delaysColumn {
                get {
                    return this.columndelays;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn colorColumn {
                get {
                    return this.columncolor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn splaytypesColumn {
                get {
                    return this.columnsplaytypes;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnboxtype_Id = base.Columns["boxtype_Id"];
                this.columnboxtypes_Id = base.Columns["boxtypes_Id"];
                this.columncaption = base.Columns["caption"];
                this.columnname = base.Columns["name"];
                this.columnnextpivot = base.Columns["nextpivot"];
                this.columncenterofmass = base.Columns["centerofmass"];
                this.columnweight = base.Columns["weight"];
                this.columngains = base.Columns["gains"];
                this.columndelays = base.Columns["delays"];
                this.columncolor = base.Columns["color"];
                this.columnsplaytypes = base.Columns["splaytypes"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnboxtype_Id = new global::System.Data.DataColumn("boxtype_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnboxtype_Id);
                this.columnboxtypes_Id = new global::System.Data.DataColumn("boxtypes_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnboxtypes_Id);
                this.columncaption = new global::System.Data.DataColumn("caption", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncaption);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnname);
                this.columnnextpivot = new global::System.Data.DataColumn("nextpivot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnextpivot);
                this.columncenterofmass = new global::System.Data.DataColumn("centerofmass", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncenterofmass);
                this.columnweight = new global::System.Data.DataColumn("weight", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnweight);
                this.columngains = new global::System.Data.DataColumn("gains", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngains);
                this.columndelays = new global::System.Data.DataColumn("delays", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndelays);
                this.columncolor = new global::System.Data.DataColumn("color", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncolor);
                this.columnsplaytypes = new global::System.Data.DataColumn("splaytypes", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsplaytypes);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnboxtype_Id}, true));
                this.columnboxtype_Id.AutoIncrement = true;
                this.columnboxtype_Id.AllowDBNull = false;
                this.columnboxtype_Id.Unique = true;
                this.columncaption.AllowDBNull = false;
                this.columnname.AllowDBNull = false;
                this.columnnextpivot.AllowDBNull = false;
                this.columncenterofmass.AllowDBNull = false;
                this.columnweight.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new boxtypeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(boxtypeRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class sourceDataTable : global::System.Data.TypedTableBase<sourceRow> {
            
            private global::System.Data.DataColumn columnboxtype_Id;
            
            private global::System.Data.DataColumn columnname;
            
            private global::System.Data.DataColumn columnpoint;
            
            private global::System.Data.DataColumn columnangles;
            
            private global::System.Data.DataColumn columnsourcetype;
            
            private global::System.Data.DataColumn columngains;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sourceDataTable() {
                this.TableName = "source";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtype_IdColumn {
                get {
                    return this.columnboxtype_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pointColumn {
                get {
                    return this.columnpoint;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn anglesColumn {
                get {
                    return this.columnangles;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn sourcetypeColumn {
                get {
                    return this.columnsourcetype;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn gainsColumn {
                get {
                    return this.columngains;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnboxtype_Id = base.Columns["boxtype_Id"];
                this.columnname = base.Columns["name"];
                this.columnpoint = base.Columns["point"];
                this.columnangles = base.Columns["angles"];
                this.columnsourcetype = base.Columns["sourcetype"];
                this.columngains = base.Columns["gains"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnboxtype_Id = new global::System.Data.DataColumn("boxtype_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnboxtype_Id);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnname);
                this.columnpoint = new global::System.Data.DataColumn("point", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpoint);
                this.columnangles = new global::System.Data.DataColumn("angles", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnangles);
                this.columnsourcetype = new global::System.Data.DataColumn("sourcetype", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnsourcetype);
                this.columngains = new global::System.Data.DataColumn("gains", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngains);
                this.columnname.AllowDBNull = false;
                this.columnpoint.AllowDBNull = false;
                this.columnangles.AllowDBNull = false;
                this.columnsourcetype.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new sourceRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(sourceRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtype_drawingDataTable : global::System.Data.TypedTableBase<boxtype_drawingRow> {
            
            private global::System.Data.DataColumn columnboxtype_drawing_Id;
            
            private global::System.Data.DataColumn columnboxtype_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtype_drawingDataTable() {
                this.TableName = "boxtype_drawing";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtype_drawing_IdColumn {
                get {
                    return this.columnboxtype_drawing_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtype_IdColumn {
                get {
                    return this.columnboxtype_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnboxtype_drawing_Id = base.Columns["boxtype_drawing_Id"];
                this.columnboxtype_Id = base.Columns["boxtype_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnboxtype_drawing_Id = new global::System.Data.DataColumn("boxtype_drawing_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnboxtype_drawing_Id);
                this.columnboxtype_Id = new global::System.Data.DataColumn("boxtype_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnboxtype_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnboxtype_drawing_Id}, true));
                this.columnboxtype_drawing_Id.AutoIncrement = true;
                this.columnboxtype_drawing_Id.AllowDBNull = false;
                this.columnboxtype_drawing_Id.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new boxtype_drawingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(boxtype_drawingRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class boxtype_draw_pointDataTable : global::System.Data.TypedTableBase<boxtype_draw_pointRow> {
            
            private global::System.Data.DataColumn columnboxtype_draw_point_value;
            
            private global::System.Data.DataColumn columnboxtype_drawing_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public boxtype_draw_pointDataTable() {
                this.TableName = "boxtype_draw_point";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtype_draw_point_valueColumn {
                get {
                    return this.columnboxtype_draw_point_value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn boxtype_drawing_IdColumn {
                get {
                    return this.columnboxtype_drawing_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnboxtype_draw_point_value = base.Columns["boxtype_draw_point_value"];
                this.columnboxtype_drawing_Id = base.Columns["boxtype_drawing_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnboxtype_draw_point_value = new global::System.Data.DataColumn("boxtype_draw_point_value", typeof(string), null, global::System.Data.MappingType.SimpleContent);
                base.Columns.Add(this.columnboxtype_draw_point_value);
                this.columnboxtype_drawing_Id = new global::System.Data.DataColumn("boxtype_drawing_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnboxtype_drawing_Id);
                this.columnboxtype_draw_point_value.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new boxtype_draw_pointRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(boxtype_draw_pointRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class framesDataTable : global::System.Data.TypedTableBase<framesRow> {
            
            private global::System.Data.DataColumn columnframes_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public framesDataTable() {
                this.TableName = "frames";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frames_IdColumn {
                get {
                    return this.columnframes_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnframes_Id = base.Columns["frames_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnframes_Id = new global::System.Data.DataColumn("frames_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnframes_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnframes_Id}, true));
                this.columnframes_Id.AutoIncrement = true;
                this.columnframes_Id.AllowDBNull = false;
                this.columnframes_Id.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new framesRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(framesRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class frameDataTable : global::System.Data.TypedTableBase<frameRow> {
            
            private global::System.Data.DataColumn columnframe_Id;
            
            private global::System.Data.DataColumn columnframes_Id;
            
            private global::System.Data.DataColumn columncaption;
            
            private global::System.Data.DataColumn columnname;
            
            private global::System.Data.DataColumn columntype;
            
            private global::System.Data.DataColumn columnnextpivot;
            
            private global::System.Data.DataColumn columncenterofmass;
            
            private global::System.Data.DataColumn columnweight;
            
            private global::System.Data.DataColumn columncolor;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frameDataTable() {
                this.TableName = "frame";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frame_IdColumn {
                get {
                    return this.columnframe_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frames_IdColumn {
                get {
                    return this.columnframes_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn captionColumn {
                get {
                    return this.columncaption;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nameColumn {
                get {
                    return this.columnname;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn typeColumn {
                get {
                    return this.columntype;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn nextpivotColumn {
                get {
                    return this.columnnextpivot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn centerofmassColumn {
                get {
                    return this.columncenterofmass;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn weightColumn {
                get {
                    return this.columnweight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn colorColumn {
                get {
                    return this.columncolor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnframe_Id = base.Columns["frame_Id"];
                this.columnframes_Id = base.Columns["frames_Id"];
                this.columncaption = base.Columns["caption"];
                this.columnname = base.Columns["name"];
                this.columntype = base.Columns["type"];
                this.columnnextpivot = base.Columns["nextpivot"];
                this.columncenterofmass = base.Columns["centerofmass"];
                this.columnweight = base.Columns["weight"];
                this.columncolor = base.Columns["color"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnframe_Id = new global::System.Data.DataColumn("frame_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnframe_Id);
                this.columnframes_Id = new global::System.Data.DataColumn("frames_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnframes_Id);
                this.columncaption = new global::System.Data.DataColumn("caption", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncaption);
                this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnname);
                this.columntype = new global::System.Data.DataColumn("type", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntype);
                this.columnnextpivot = new global::System.Data.DataColumn("nextpivot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnextpivot);
                this.columncenterofmass = new global::System.Data.DataColumn("centerofmass", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncenterofmass);
                this.columnweight = new global::System.Data.DataColumn("weight", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnweight);
                this.columncolor = new global::System.Data.DataColumn("color", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncolor);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnframe_Id}, true));
                this.columnframe_Id.AutoIncrement = true;
                this.columnframe_Id.AllowDBNull = false;
                this.columnframe_Id.Unique = true;
                this.columncaption.AllowDBNull = false;
                this.columnname.AllowDBNull = false;
                this.columntype.AllowDBNull = false;
                this.columnnextpivot.AllowDBNull = false;
                this.columncenterofmass.AllowDBNull = false;
                this.columnweight.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new frameRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(frameRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class frame_drawingDataTable : global::System.Data.TypedTableBase<frame_drawingRow> {
            
            private global::System.Data.DataColumn columnframe_drawing_Id;
            
            private global::System.Data.DataColumn columnframe_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frame_drawingDataTable() {
                this.TableName = "frame_drawing";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frame_drawing_IdColumn {
                get {
                    return this.columnframe_drawing_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frame_IdColumn {
                get {
                    return this.columnframe_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnframe_drawing_Id = base.Columns["frame_drawing_Id"];
                this.columnframe_Id = base.Columns["frame_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnframe_drawing_Id = new global::System.Data.DataColumn("frame_drawing_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnframe_drawing_Id);
                this.columnframe_Id = new global::System.Data.DataColumn("frame_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnframe_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnframe_drawing_Id}, true));
                this.columnframe_drawing_Id.AutoIncrement = true;
                this.columnframe_drawing_Id.AllowDBNull = false;
                this.columnframe_drawing_Id.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new frame_drawingRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(frame_drawingRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class frame_draw_pointDataTable : global::System.Data.TypedTableBase<frame_draw_pointRow> {
            
            private global::System.Data.DataColumn columnframe_draw_point_value;
            
            private global::System.Data.DataColumn columnframe_drawing_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public frame_draw_pointDataTable() {
                this.TableName = "frame_draw_point";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frame_draw_point_valueColumn {
                get {
                    return this.columnframe_draw_point_value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frame_drawing_IdColumn {
                get {
                    return this.columnframe_drawing_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnframe_draw_point_value = base.Columns["frame_draw_point_value"];
                this.columnframe_drawing_Id = base.Columns["frame_drawing_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnframe_draw_point_value = new global::System.Data.DataColumn("frame_draw_point_value", typeof(string), null, global::System.Data.MappingType.SimpleContent);
                base.Columns.Add(this.columnframe_draw_point_value);
                this.columnframe_drawing_Id = new global::System.Data.DataColumn("frame_drawing_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnframe_drawing_Id);
                this.columnframe_draw_point_value.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new frame_draw_pointRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(frame_draw_pointRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class pinpointsDataTable : global::System.Data.TypedTableBase<pinpointsRow> {
            
            private global::System.Data.DataColumn columnpinpoints_Id;
            
            private global::System.Data.DataColumn columnframe_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pinpointsDataTable() {
                this.TableName = "pinpoints";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pinpoints_IdColumn {
                get {
                    return this.columnpinpoints_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn frame_IdColumn {
                get {
                    return this.columnframe_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpinpoints_Id = base.Columns["pinpoints_Id"];
                this.columnframe_Id = base.Columns["frame_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpinpoints_Id = new global::System.Data.DataColumn("pinpoints_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnpinpoints_Id);
                this.columnframe_Id = new global::System.Data.DataColumn("frame_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnframe_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpinpoints_Id}, true));
                this.columnpinpoints_Id.AutoIncrement = true;
                this.columnpinpoints_Id.AllowDBNull = false;
                this.columnpinpoints_Id.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new pinpointsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(pinpointsRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class pinpointDataTable : global::System.Data.TypedTableBase<pinpointRow> {
            
            private global::System.Data.DataColumn columnpinpoint_value;
            
            private global::System.Data.DataColumn columnpinpoints_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public pinpointDataTable() {
                this.TableName = "pinpoint";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pinpoint_valueColumn {
                get {
                    return this.columnpinpoint_value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn pinpoints_IdColumn {
                get {
                    return this.columnpinpoints_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpinpoint_value = base.Columns["pinpoint_value"];
                this.columnpinpoints_Id = base.Columns["pinpoints_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpinpoint_value = new global::System.Data.DataColumn("pinpoint_value", typeof(string), null, global::System.Data.MappingType.SimpleContent);
                base.Columns.Add(this.columnpinpoint_value);
                this.columnpinpoints_Id = new global::System.Data.DataColumn("pinpoints_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnpinpoints_Id);
                this.columnpinpoint_value.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new pinpointRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(pinpointRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class connectorsDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnconnectors_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public connectorsDataTable() {
                this.TableName = "connectors";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn connectors_IdColumn {
                get {
                    return this.columnconnectors_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnconnectors_Id = base.Columns["connectors_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnconnectors_Id = new global::System.Data.DataColumn("connectors_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnconnectors_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnconnectors_Id}, true));
                this.columnconnectors_Id.AutoIncrement = true;
                this.columnconnectors_Id.AllowDBNull = false;
                this.columnconnectors_Id.Unique = true;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class connectorDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnconnectors_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public connectorDataTable() {
                this.TableName = "connector";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn connectors_IdColumn {
                get {
                    return this.columnconnectors_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnconnectors_Id = base.Columns["connectors_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnconnectors_Id = new global::System.Data.DataColumn("connectors_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnconnectors_Id);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class sourcedefsDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnsourcedefs_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sourcedefsDataTable() {
                this.TableName = "sourcedefs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn sourcedefs_IdColumn {
                get {
                    return this.columnsourcedefs_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnsourcedefs_Id = base.Columns["sourcedefs_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnsourcedefs_Id = new global::System.Data.DataColumn("sourcedefs_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnsourcedefs_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnsourcedefs_Id}, true));
                this.columnsourcedefs_Id.AutoIncrement = true;
                this.columnsourcedefs_Id.AllowDBNull = false;
                this.columnsourcedefs_Id.Unique = true;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class sourcedefDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnsourcedef_Id;
            
            private global::System.Data.DataColumn columnsourcedefs_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public sourcedefDataTable() {
                this.TableName = "sourcedef";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn sourcedef_IdColumn {
                get {
                    return this.columnsourcedef_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn sourcedefs_IdColumn {
                get {
                    return this.columnsourcedefs_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnsourcedef_Id = base.Columns["sourcedef_Id"];
                this.columnsourcedefs_Id = base.Columns["sourcedefs_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnsourcedef_Id = new global::System.Data.DataColumn("sourcedef_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnsourcedef_Id);
                this.columnsourcedefs_Id = new global::System.Data.DataColumn("sourcedefs_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnsourcedefs_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnsourcedef_Id}, true));
                this.columnsourcedef_Id.AutoIncrement = true;
                this.columnsourcedef_Id.AllowDBNull = false;
                this.columnsourcedef_Id.Unique = true;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class bandsDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnbands_Id;
            
            private global::System.Data.DataColumn columnsourcedef_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bandsDataTable() {
                this.TableName = "bands";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn bands_IdColumn {
                get {
                    return this.columnbands_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn sourcedef_IdColumn {
                get {
                    return this.columnsourcedef_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnbands_Id = base.Columns["bands_Id"];
                this.columnsourcedef_Id = base.Columns["sourcedef_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnbands_Id = new global::System.Data.DataColumn("bands_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnbands_Id);
                this.columnsourcedef_Id = new global::System.Data.DataColumn("sourcedef_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnsourcedef_Id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnbands_Id}, true));
                this.columnbands_Id.AutoIncrement = true;
                this.columnbands_Id.AllowDBNull = false;
                this.columnbands_Id.Unique = true;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class spldataDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnbands_Id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public spldataDataTable() {
                this.TableName = "spldata";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn bands_IdColumn {
                get {
                    return this.columnbands_Id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnbands_Id = base.Columns["bands_Id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnbands_Id = new global::System.Data.DataColumn("bands_Id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnbands_Id);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class presetsDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnpresets_id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public presetsDataTable() {
                this.TableName = "presets";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn presets_idColumn {
                get {
                    return this.columnpresets_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpresets_id = base.Columns["presets_id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpresets_id = new global::System.Data.DataColumn("presets_id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnpresets_id);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnpresets_id}, true));
                this.columnpresets_id.AutoIncrement = true;
                this.columnpresets_id.AllowDBNull = false;
                this.columnpresets_id.Unique = true;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class presetDataTable : global::System.Data.TypedTableBase<global::System.Data.DataRow> {
            
            private global::System.Data.DataColumn columnpresets_id;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public presetDataTable() {
                this.TableName = "preset";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn presets_idColumn {
                get {
                    return this.columnpresets_id;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnpresets_id = base.Columns["presets_id"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnpresets_id = new global::System.Data.DataColumn("presets_id", typeof(int), null, global::System.Data.MappingType.Hidden);
                base.Columns.Add(this.columnpresets_id);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.tableheader = ((headerDataTable)(base.Tables["header"]));
            if ((this.tableheader != null)) {
                this.tableheader.InitVars();
            }
            this.tableboxtypes = ((boxtypesDataTable)(base.Tables["boxtypes"]));
            if ((this.tableboxtypes != null)) {
                this.tableboxtypes.InitVars();
            }
            this.tableboxtype = ((boxtypeDataTable)(base.Tables["boxtype"]));
            if ((this.tableboxtype != null)) {
                this.tableboxtype.InitVars();
            }
            this.tablesource = ((sourceDataTable)(base.Tables["source"]));
            if ((this.tablesource != null)) {
                this.tablesource.InitVars();
            }
            this.tableboxtype_drawing = ((boxtype_drawingDataTable)(base.Tables["boxtype_drawing"]));
            if ((this.tableboxtype_drawing != null)) {
                this.tableboxtype_drawing.InitVars();
            }
            this.tableboxtype_draw_point = ((boxtype_draw_pointDataTable)(base.Tables["boxtype_draw_point"]));
            if ((this.tableboxtype_draw_point != null)) {
                this.tableboxtype_draw_point.InitVars();
            }
            this.tableframes = ((framesDataTable)(base.Tables["frames"]));
            if ((this.tableframes != null)) {
                this.tableframes.InitVars();
            }
            this.tableframe = ((frameDataTable)(base.Tables["frame"]));
            if ((this.tableframe != null)) {
                this.tableframe.InitVars();
            }
            this.tableframe_drawing = ((frame_drawingDataTable)(base.Tables["frame_drawing"]));
            if ((this.tableframe_drawing != null)) {
                this.tableframe_drawing.InitVars();
            }
            this.tableframe_draw_point = ((frame_draw_pointDataTable)(base.Tables["frame_draw_point"]));
            if ((this.tableframe_draw_point != null)) {
                this.tableframe_draw_point.InitVars();
            }
            this.tablepinpoints = ((pinpointsDataTable)(base.Tables["pinpoints"]));
            if ((this.tablepinpoints != null)) {
                this.tablepinpoints.InitVars();
            }
            this.tablepinpoint = ((pinpointDataTable)(base.Tables["pinpoint"]));
            if ((this.tablepinpoint != null)) {
                this.tablepinpoint.InitVars();
            }
            this.tableconnectors = ((connectorsDataTable)(base.Tables["connectors"]));
            if ((this.tableconnectors != null)) {
                this.tableconnectors.InitVars();
            }
            this.tableconnector = ((connectorDataTable)(base.Tables["connector"]));
            if ((this.tableconnector != null)) {
                this.tableconnector.InitVars();
            }
            this.tablesourcedefs = ((sourcedefsDataTable)(base.Tables["sourcedefs"]));
            if ((this.tablesourcedefs != null)) {
                this.tablesourcedefs.InitVars();
            }
            this.tablesourcedef = ((sourcedefDataTable)(base.Tables["sourcedef"]));
            if ((this.tablesourcedef != null)) {
                this.tablesourcedef.InitVars();
            }
            this.tablebands = ((bandsDataTable)(base.Tables["bands"]));
            if ((this.tablebands != null)) {
                this.tablebands.InitVars();
            }
            this.tablespldata = ((spldataDataTable)(base.Tables["spldata"]));
            if ((this.tablespldata != null)) {
                this.tablespldata.InitVars();
            }
            this.tableglobalparams = ((globalparamsDataTable)(base.Tables["globalparams"]));
            this.tablepresets = ((presetsDataTable)(base.Tables["presets"]));
            if ((this.tablepresets != null)) {
                this.tablepresets.InitVars();
            }
            this.tablepreset = ((presetDataTable)(base.Tables["preset"]));
            if ((this.tablepreset != null)) {
                this.tablepreset.InitVars();
            }
            this.relationboxtypes_boxtype = this.Relations["boxtypes_boxtype"];
            this.relationboxtype_source = this.Relations["boxtype_source"];
            this.relationboxtype_boxtype_drawing = this.Relations["boxtype_boxtype_drawing"];
            this.relationboxtype_drawing_boxtype_draw_point = this.Relations["boxtype_drawing_boxtype_draw_point"];
            this.relationframes_frame = this.Relations["frames_frame"];
            this.relationframe_frame_drawing = this.Relations["frame_frame_drawing"];
            this.relationframe_drawing_frame_draw_point = this.Relations["frame_drawing_frame_draw_point"];
            this.relationframe_pinpoints = this.Relations["frame_pinpoints"];
            this.relationpinpoints_pinpoint = this.Relations["pinpoints_pinpoint"];
            this.relationconnectors_connector = this.Relations["connectors_connector"];
            this.relationsourcedefs_sourcedef = this.Relations["sourcedefs_sourcedef"];
            this.relationsourcedef_bands = this.Relations["sourcedef_bands"];
            this.relationbands_spldata = this.Relations["bands_spldata"];
            this.relationpresets_preset = this.Relations["presets_preset"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "model";
            this.Prefix = "";
            this.Locale = new System.Globalization.CultureInfo("en-US");
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableheader = new headerDataTable();
            base.Tables.Add(this.tableheader);
            this.tableboxtypes = new boxtypesDataTable();
            base.Tables.Add(this.tableboxtypes);
            this.tableboxtype = new boxtypeDataTable();
            base.Tables.Add(this.tableboxtype);
            this.tablesource = new sourceDataTable();
            base.Tables.Add(this.tablesource);
            this.tableboxtype_drawing = new boxtype_drawingDataTable();
            base.Tables.Add(this.tableboxtype_drawing);
            this.tableboxtype_draw_point = new boxtype_draw_pointDataTable();
            base.Tables.Add(this.tableboxtype_draw_point);
            this.tableframes = new framesDataTable();
            base.Tables.Add(this.tableframes);
            this.tableframe = new frameDataTable();
            base.Tables.Add(this.tableframe);
            this.tableframe_drawing = new frame_drawingDataTable();
            base.Tables.Add(this.tableframe_drawing);
            this.tableframe_draw_point = new frame_draw_pointDataTable();
            base.Tables.Add(this.tableframe_draw_point);
            this.tablepinpoints = new pinpointsDataTable();
            base.Tables.Add(this.tablepinpoints);
            this.tablepinpoint = new pinpointDataTable();
            base.Tables.Add(this.tablepinpoint);
            this.tableconnectors = new connectorsDataTable();
            base.Tables.Add(this.tableconnectors);
            this.tableconnector = new connectorDataTable();
            base.Tables.Add(this.tableconnector);
            this.tablesourcedefs = new sourcedefsDataTable();
            base.Tables.Add(this.tablesourcedefs);
            this.tablesourcedef = new sourcedefDataTable();
            base.Tables.Add(this.tablesourcedef);
            this.tablebands = new bandsDataTable();
            base.Tables.Add(this.tablebands);
            this.tablespldata = new spldataDataTable();
            base.Tables.Add(this.tablespldata);
            this.tableglobalparams = new globalparamsDataTable();
            base.Tables.Add(this.tableglobalparams);
            this.tablepresets = new presetsDataTable();
            base.Tables.Add(this.tablepresets);
            this.tablepreset = new presetDataTable();
            base.Tables.Add(this.tablepreset);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("boxtypes_boxtype", new global::System.Data.DataColumn[] {
                        this.tableboxtypes.boxtypes_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableboxtype.boxtypes_IdColumn});
            this.tableboxtype.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("boxtype_source", new global::System.Data.DataColumn[] {
                        this.tableboxtype.boxtype_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablesource.boxtype_IdColumn});
            this.tablesource.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("boxtype_boxtype_drawing", new global::System.Data.DataColumn[] {
                        this.tableboxtype.boxtype_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableboxtype_drawing.boxtype_IdColumn});
            this.tableboxtype_drawing.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("boxtype_drawing_boxtype_draw_point", new global::System.Data.DataColumn[] {
                        this.tableboxtype_drawing.boxtype_drawing_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableboxtype_draw_point.boxtype_drawing_IdColumn});
            this.tableboxtype_draw_point.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("frames_frame", new global::System.Data.DataColumn[] {
                        this.tableframes.frames_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableframe.frames_IdColumn});
            this.tableframe.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("frame_frame_drawing", new global::System.Data.DataColumn[] {
                        this.tableframe.frame_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableframe_drawing.frame_IdColumn});
            this.tableframe_drawing.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("frame_drawing_frame_draw_point", new global::System.Data.DataColumn[] {
                        this.tableframe_drawing.frame_drawing_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableframe_draw_point.frame_drawing_IdColumn});
            this.tableframe_draw_point.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("frame_pinpoints", new global::System.Data.DataColumn[] {
                        this.tableframe.frame_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablepinpoints.frame_IdColumn});
            this.tablepinpoints.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("pinpoints_pinpoint", new global::System.Data.DataColumn[] {
                        this.tablepinpoints.pinpoints_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablepinpoint.pinpoints_IdColumn});
            this.tablepinpoint.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("connectors_connector", new global::System.Data.DataColumn[] {
                        this.tableconnectors.connectors_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableconnector.connectors_IdColumn});
            this.tableconnector.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("sourcedefs_sourcedef", new global::System.Data.DataColumn[] {
                        this.tablesourcedefs.sourcedefs_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablesourcedef.sourcedefs_IdColumn});
            this.tablesourcedef.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("sourcedef_bands", new global::System.Data.DataColumn[] {
                        this.tablesourcedef.sourcedef_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablebands.sourcedef_IdColumn});
            this.tablebands.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("bands_spldata", new global::System.Data.DataColumn[] {
                        this.tablebands.bands_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablespldata.bands_IdColumn});
            this.tablespldata.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("presets_preset", new global::System.Data.DataColumn[] {
                        this.tablepresets.presets_idColumn}, new global::System.Data.DataColumn[] {
                        this.tablepreset.presets_idColumn});
            this.tablepreset.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationboxtypes_boxtype = new global::System.Data.DataRelation("boxtypes_boxtype", new global::System.Data.DataColumn[] {
                        this.tableboxtypes.boxtypes_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableboxtype.boxtypes_IdColumn}, false);
            this.relationboxtypes_boxtype.Nested = true;
            this.Relations.Add(this.relationboxtypes_boxtype);
            this.relationboxtype_source = new global::System.Data.DataRelation("boxtype_source", new global::System.Data.DataColumn[] {
                        this.tableboxtype.boxtype_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablesource.boxtype_IdColumn}, false);
            this.relationboxtype_source.Nested = true;
            this.Relations.Add(this.relationboxtype_source);
            this.relationboxtype_boxtype_drawing = new global::System.Data.DataRelation("boxtype_boxtype_drawing", new global::System.Data.DataColumn[] {
                        this.tableboxtype.boxtype_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableboxtype_drawing.boxtype_IdColumn}, false);
            this.relationboxtype_boxtype_drawing.Nested = true;
            this.Relations.Add(this.relationboxtype_boxtype_drawing);
            this.relationboxtype_drawing_boxtype_draw_point = new global::System.Data.DataRelation("boxtype_drawing_boxtype_draw_point", new global::System.Data.DataColumn[] {
                        this.tableboxtype_drawing.boxtype_drawing_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableboxtype_draw_point.boxtype_drawing_IdColumn}, false);
            this.relationboxtype_drawing_boxtype_draw_point.Nested = true;
            this.Relations.Add(this.relationboxtype_drawing_boxtype_draw_point);
            this.relationframes_frame = new global::System.Data.DataRelation("frames_frame", new global::System.Data.DataColumn[] {
                        this.tableframes.frames_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableframe.frames_IdColumn}, false);
            this.relationframes_frame.Nested = true;
            this.Relations.Add(this.relationframes_frame);
            this.relationframe_frame_drawing = new global::System.Data.DataRelation("frame_frame_drawing", new global::System.Data.DataColumn[] {
                        this.tableframe.frame_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableframe_drawing.frame_IdColumn}, false);
            this.relationframe_frame_drawing.Nested = true;
            this.Relations.Add(this.relationframe_frame_drawing);
            this.relationframe_drawing_frame_draw_point = new global::System.Data.DataRelation("frame_drawing_frame_draw_point", new global::System.Data.DataColumn[] {
                        this.tableframe_drawing.frame_drawing_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableframe_draw_point.frame_drawing_IdColumn}, false);
            this.relationframe_drawing_frame_draw_point.Nested = true;
            this.Relations.Add(this.relationframe_drawing_frame_draw_point);
            this.relationframe_pinpoints = new global::System.Data.DataRelation("frame_pinpoints", new global::System.Data.DataColumn[] {
                        this.tableframe.frame_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablepinpoints.frame_IdColumn}, false);
            this.relationframe_pinpoints.Nested = true;
            this.Relations.Add(this.relationframe_pinpoints);
            this.relationpinpoints_pinpoint = new global::System.Data.DataRelation("pinpoints_pinpoint", new global::System.Data.DataColumn[] {
                        this.tablepinpoints.pinpoints_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablepinpoint.pinpoints_IdColumn}, false);
            this.relationpinpoints_pinpoint.Nested = true;
            this.Relations.Add(this.relationpinpoints_pinpoint);
            this.relationconnectors_connector = new global::System.Data.DataRelation("connectors_connector", new global::System.Data.DataColumn[] {
                        this.tableconnectors.connectors_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableconnector.connectors_IdColumn}, false);
            this.relationconnectors_connector.Nested = true;
            this.Relations.Add(this.relationconnectors_connector);
            this.relationsourcedefs_sourcedef = new global::System.Data.DataRelation("sourcedefs_sourcedef", new global::System.Data.DataColumn[] {
                        this.tablesourcedefs.sourcedefs_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablesourcedef.sourcedefs_IdColumn}, false);
            this.relationsourcedefs_sourcedef.Nested = true;
            this.Relations.Add(this.relationsourcedefs_sourcedef);
            this.relationsourcedef_bands = new global::System.Data.DataRelation("sourcedef_bands", new global::System.Data.DataColumn[] {
                        this.tablesourcedef.sourcedef_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablebands.sourcedef_IdColumn}, false);
            this.relationsourcedef_bands.Nested = true;
            this.Relations.Add(this.relationsourcedef_bands);
            this.relationbands_spldata = new global::System.Data.DataRelation("bands_spldata", new global::System.Data.DataColumn[] {
                        this.tablebands.bands_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tablespldata.bands_IdColumn}, false);
            this.relationbands_spldata.Nested = true;
            this.Relations.Add(this.relationbands_spldata);
            this.relationpresets_preset = new global::System.Data.DataRelation("presets_preset", new global::System.Data.DataColumn[] {
                        this.tablepresets.presets_idColumn}, new global::System.Data.DataColumn[] {
                        this.tablepreset.presets_idColumn}, false);
            this.relationpresets_preset.Nested = true;
            this.Relations.Add(this.relationpresets_preset);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeheader() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeboxtypes() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeboxtype() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializesource() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeboxtype_drawing() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeboxtype_draw_point() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeframes() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeframe() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeframe_drawing() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeframe_draw_point() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializepinpoints() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializepinpoint() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeconnectors() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeconnector() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializesourcedefs() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializesourcedef() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializebands() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializespldata() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeglobalparams() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializepresets() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializepreset() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            model ds = new model();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public delegate void headerRowChangeEventHandler(object sender, headerRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class headerRowChangeEvent : global::System.EventArgs {
        }
    }
}

#pragma warning restore 1591
