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
    }
}

#pragma warning restore 1591
