/*
 * Defines the in-memory description of an array model (box types with their sources, frames,
 * connectors, gain presets and per-frequency source data) and loads it from an XML file.
 * ModelReader reads the file into a DataSet shaped by the schema at Program.SchemaPath, walks the
 * tables in a fixed order (header, global parameters, presets, box types, frames, connectors,
 * source definitions), and parses the delimited numeric text in each cell into the plain data
 * classes above it. Child rows are joined to their parents by comparing the *_Id columns, so
 * sources, drawings, pinpoints and SPL bands end up nested inside the owning object. Every
 * finished object is handed to CLAModel through its Add methods, and CLAModel's getters return
 * those same lists to callers. CLAAudiences is a separate helper that stacks UCAudienceArea
 * controls vertically on a parent control and restacks them when one is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

namespace LiAr
{
    /// <summary>
    /// Label table with three entries at indices 0 to 2.
    /// </summary>
    public static class STR_SPLTYPE    
    {
        public static string[] str = new string[] { "RMS", "Program", "Peak" };
    }

    public static class STR_FRAMETYPE 
    {
        
        /// <summary>
        /// Label table with three entries at indices 0 to 2; entry 0 is "NULL".
        /// </summary>
        public static string[] str = new string[] { "NULL", "Flown", "Ground stacked" };
    }



    /// <summary>
    /// Two-dimensional point with public float coordinates; it serializes itself by hand through
    /// ISerializable, using the keys "x" and "y".
    /// </summary>
    [Serializable]
    public class CLAPoint2D : System.Runtime.Serialization.ISerializable
    {
        public float x;
        public float y;

        public CLAPoint2D()
        {
            x = 0.0f;
            y = 0.0f;
        }

        public CLAPoint2D(float x0, float y0)
        {
            x = x0;
            y = y0;
        }


        /// <summary>
        /// Rotates this point by angle degrees around reference and writes the result into rX and
        /// rY, leaving this point unchanged; the return value is always 0. Because the angle is
        /// negated, a positive angle turns clockwise in axes with y pointing up: point (1,0) around
        /// (0,0) by 90 gives teta = -pi/2, so rX is about 0 and rY is -1.
        /// </summary>
        public int GetRotatedPoint(float angle, CLAPoint2D reference, ref float rX, ref float rY)
        {
            
            System.Globalization.NumberFormatInfo nfinfo = new System.Globalization.NumberFormatInfo();
            nfinfo.NumberDecimalSeparator = ".";
            nfinfo.NumberGroupSeparator = string.Empty;
            nfinfo.NumberGroupSizes = new int[] { 3 };


            double teta;
            // Offsets from the pivot; the standard 2D rotation matrix is applied to these, and the
            // pivot is added back afterwards.
            float refX = this.x - reference.x;
            float refY = this.y - reference.y;
            teta = (-angle / 180.0) * Math.PI;
            rX = reference.x + Convert.ToSingle((refX * Math.Cos(teta) - refY * Math.Sin(teta)), nfinfo);
            rY = reference.y + Convert.ToSingle((refX * Math.Sin(teta) + refY * Math.Cos(teta)), nfinfo);
            return 0;
        }

        /// <summary>
        /// Same rotation as the overload above, but it overwrites this point's own x and y; the
        /// return value is always 0.
        /// </summary>
        public int GetRotatedPoint(float angle, CLAPoint2D reference)
        {

            System.Globalization.NumberFormatInfo nfinfo = new System.Globalization.NumberFormatInfo();
            nfinfo.NumberDecimalSeparator = ".";
            nfinfo.NumberGroupSeparator = string.Empty;
            nfinfo.NumberGroupSizes = new int[] { 3 };


            double teta;
            // The offsets are captured before x is overwritten, so the y line below still works
            // from the pre-rotation position; computing them after the assignment to x would skew
            // the result.
            float refX = this.x - reference.x;
            float refY = this.y - reference.y;
            teta = (-angle / 180.0) * Math.PI;
            x = reference.x + Convert.ToSingle((refX * Math.Cos(teta) - refY * Math.Sin(teta)), nfinfo);
            y = reference.y + Convert.ToSingle((refX * Math.Sin(teta) + refY * Math.Cos(teta)), nfinfo);
            return 0;
        }
                        

        //serialization constructor
        public CLAPoint2D(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            // Retrieve the values from the serialization info and store into the fields
            this.x = (float)info.GetValue("x", typeof(float));
            this.y = (float)info.GetValue("y", typeof(float));
        }

        /// <summary>
        /// Writes the same "x" and "y" keys that the serialization constructor reads back, so
        /// renaming a key breaks the reading of previously stored data.
        /// </summary>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
        {
            info.AddValue("x", x);
            info.AddValue("y", y);
        }


    }

    /// <summary>
    /// Named source belonging to a box type, with a position, an angles list, a gains list and an
    /// integer type code. ModelReader fills angles and gains from separate strings, and nothing
    /// here keeps their counts equal.
    /// </summary>
    public class CLASource
    {
        public string name;
        public CLAPoint2D position;
        public List<float> angles;
        public List<float> gains;
        public int sourcetype;

        public CLASource(string str_name)
        {
            name = str_name;
            position = new CLAPoint2D();
            angles = new List<float>();
            gains = new List<float>();
            // Type 0 until the loader parses the row's sourcetype column.
            sourcetype = 0;
        }

    }

    /// <summary>
    /// Box type description: display caption, name, weight, lists of gains, delays and splay type
    /// codes, its sources, an outline drawn as a list of points, the pivot for the next element,
    /// the centre of mass, and a colour. All lists start empty and the points start at (0,0).
    /// </summary>
    public class CLABoxType
    {
        public string caption;
        public string name;
        public float weight;
        public List<float> gains;
        public List<float> delays;
        public List<int> splaytypes;
        public List<CLASource> sources;
        public List<CLAPoint2D> drawing;
        public CLAPoint2D nextpivot;
        public CLAPoint2D centerofmass;
        public System.Drawing.Color rgb;

        public CLABoxType(string str_caption, string str_name, float f_weight)
        {
            caption = str_caption;
            name = str_name;
            weight = f_weight;
            gains = new List<float>();
            delays = new List<float>();
            splaytypes = new List<int>();
            sources = new List<CLASource>();
            drawing = new List<CLAPoint2D>();
            nextpivot = new CLAPoint2D();
            centerofmass = new CLAPoint2D();
            // A default Color is Color.Empty; ModelReader replaces it with an opaque RGB colour
            // parsed from the file.
            rgb = new System.Drawing.Color();
        }
    }

    /// <summary>
    /// Frame description; it mirrors CLABoxType but has a FRAMETYPE kind and a list of pinpoints
    /// instead of gains, delays and sources.
    /// </summary>
    public class CLAFrame
    {
        public string caption;
        public string name;
        public FRAMETYPE type;
        public float weight;
        public List<CLAPoint2D> drawing;
        public CLAPoint2D nextpivot;
        public CLAPoint2D centerofmass;
        public List<CLAPoint2D> pinpoints;
        public System.Drawing.Color rgb;

        public CLAFrame(string str_caption, string str_name, FRAMETYPE enum_type, float f_weight)
        {
            caption = str_caption;
            name = str_name;
            type = enum_type;
            weight = f_weight;
            drawing = new List<CLAPoint2D>();
            nextpivot = new CLAPoint2D();
            centerofmass = new CLAPoint2D();
            pinpoints = new List<CLAPoint2D>();
            rgb = new System.Drawing.Color();
        }
    }

    /// <summary>
    /// Link between two elements that are identified only by the name strings src_elem and
    /// dst_elem, plus a list of angles; the names are stored as read and are not checked against
    /// existing elements here.
    /// </summary>
    public class CLAConnector
    {
        public string src_elem;
        public string dst_elem;
        public List<float> angles;

        public CLAConnector(string str_src_elem, string str_dst_elem)
        {
            src_elem = str_src_elem;
            dst_elem = str_dst_elem;
            angles = new List<float>();
        }
    }

    /// <summary>
    /// Named list of gains with an integer range boxinf..boxsup taken from the file's boxrange
    /// text.
    /// </summary>
    public class CLAPreset
    {
        public string name;
        /// <summary>
        /// Lower bound of the range; 0 when the file gives one value or none.
        /// </summary>
        public int boxinf;
        public int boxsup;
        public List<float> gains;

        public CLAPreset(string str_name, int liminf, int limsup)
        {
            name = str_name;
            boxinf = liminf;
            boxsup = limsup;
            gains = new List<float>();
        }
    }

    /// <summary>
    /// Data for one frequency: frequency, sensitivity, three splmax values, and vertical and
    /// horizontal level and phase arrays.
    /// </summary>
    public class CLASPLdata
    {
        public float freq;
        public float sens;
        public float[] splmax;
        public float[] levels_V;
        public float[] phases_V;
        public float[] levels_H;
        public float[] phases_H;

        /// <summary>
        /// ndiv sets the length of all four angular arrays; ModelReader passes 360 / resolution, so
        /// a resolution of 5 gives 72 entries. Array slots not filled by the file stay 0.
        /// </summary>
        public CLASPLdata(float fc, float s, int ndiv)
        {
            freq = fc;
            sens = s;
            splmax = new float[3];
            levels_V = new float[ndiv];
            phases_V = new float[ndiv];
            levels_H = new float[ndiv];
            phases_H = new float[ndiv];
        }
    }

    /// <summary>
    /// Source definition: a name, a declared band count, an angular resolution and one CLASPLdata
    /// per frequency entry found in the file. The declared bands value is not compared with the
    /// number of spldata entries.
    /// </summary>
    public class CLASourceDef
    {
        public string name;
        public int bands;
        /// <summary>
        /// Used by the loader as a step in degrees: the number of array entries per CLASPLdata is
        /// 360 divided by this value.
        /// </summary>
        public float resolution;
        public List<CLASPLdata> spldata;

        public CLASourceDef(string str_name, int i_bands, float f_resolution)
        {
            name = str_name;
            bands = i_bands;
            resolution = f_resolution;
            spldata = new List<CLASPLdata>();
        }
    }

    


    /// <summary>
    /// Root of a loaded model: header strings, two global parameters and the five element lists
    /// that ModelReader fills through the Add methods.
    /// </summary>
    public class CLAModel
    {
        /// <summary>
        /// Must stay equal to the length of SPECTRAL_FREQS; both hold 29 values, the standard
        /// one-third-octave centre frequencies from 25 Hz to 16 kHz.
        /// </summary>
        public static readonly int SPECTRAL_BANDS = 29;
        public static readonly double[] SPECTRAL_FREQS = new double[]{25.0, 31.5, 40.0, 50.0, 
                                                               63.0, 80.0, 100.0, 125.0, 
                                                               160.0, 200.0, 250.0, 315.0, 
                                                               400.0, 500.0, 630.0, 800.0, 
                                                               1000.0, 1250.0, 1600.0, 2000.0, 
                                                               2500.0, 3150.0, 4000.0, 5000.0, 
                                                               6300.0, 8000.0, 10000.0, 12500.0, 16000.0};

        private string caption;
        private string name;
        private string version;
        private string info;
        private string support;
        private string website;
        private float splaylimit;
        private bool manualmodify;

        private List<CLAPreset> presets;
        private List<CLABoxType> boxtypes;
        private List<CLAFrame> frames;
        private List<CLAConnector> connectors;
        private List<CLASourceDef> sourcedefs;

        public CLAModel(string str_caption, string str_name, string str_version, string str_info, string str_support, string str_website)
        {
            caption = str_caption;
            name = str_name;
            version = str_version;
            info = str_info;
            support = str_support;
            website = str_website;
            // Defaults until SetGlobalParams is called with the file's values.
            splaylimit = 90f;
            manualmodify = false;
            boxtypes = new List<CLABoxType>();
            frames = new List<CLAFrame>();
            connectors = new List<CLAConnector>();
            sourcedefs = new List<CLASourceDef>();
            presets = new List<CLAPreset>();
        }


        /// <summary>
        /// Appends without checking for duplicate names, so two box types with the same name can
        /// coexist.
        /// </summary>
        public void AddBoxType(CLABoxType boxtype)
        {
            boxtypes.Add(boxtype);
        }

        public void AddFrame(CLAFrame frame)
        {
            frames.Add(frame);
        }

        public void AddConnector(CLAConnector connector)
        {
            connectors.Add(connector);
        }

        public void AddSourceDef(CLASourceDef sourcedef)
        {
            sourcedefs.Add(sourcedef);
        }

        public void AddPreset(CLAPreset preset)
        {
            presets.Add(preset);
        }

        public string GetCaption()
        {
            return caption;
        }

        public string GetName()
        {
            return name;
        }

        public string GetVersion()
        {
            return version;
        }

        public string GetInfo()
        {
            return info;
        }

        public string GetSupport()
        {
            return support;
        }

        public string GetWebsite()
        {
            return website;
        }

        public float GetSplayLimit()
        {
            return splaylimit;
        }

        public bool GetManualModify()
        {
            return manualmodify;
        }

        public void SetCaption(string val)
        {
            caption = val;
        }

        public void SetName(string val)
        {
            name = val;
        }

        public void SetVersion(string val)
        {
            version = val;
        }

        public void SetInfo(string val)
        {
            info = val;
        }

        public void SetSupport(string val)
        {
            support = val;
        }

        public void SetWebsite(string val)
        {
            website = val;
        }

        /// <summary>
        /// manualmodify is passed as a byte: 0 becomes false and any non-zero value becomes true.
        /// </summary>
        public void SetGlobalParams(float _splaylimit, byte _manualmodify)
        {
            splaylimit = _splaylimit;
            manualmodify = Convert.ToBoolean(_manualmodify);
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by the caller go straight into the
        /// model.
        /// </summary>
        public List<CLABoxType> GetBoxtypes()
        {
            return boxtypes;
        }

        public List<CLAFrame> GetFrames()
        {
            return frames;
        }

        public List<CLAConnector> GetConnectors()
        {
            return connectors;
        }

        public List<CLASourceDef> GetSourceDefs()
        {
            return sourcedefs;
        }

        public List<CLAPreset> GetPresets()
        {
            return presets;
        }

    }

    /// <summary>
    /// Turns a model XML file into a CLAModel. The DataSet and the model from the most recent call
    /// stay in the fields afterwards.
    /// </summary>
    public class ModelReader
    {
        /// <summary>
        /// Replaced on every LoadModel call; it is disposed only on the failure path.
        /// </summary>
        private System.Data.DataSet dtsModel;
        private CLAModel model;

        public ModelReader()
        {
            dtsModel = null;
            model = null;
        }

        /// <summary>
        /// Returns the fully built model, or null after showing a warning box if any step throws,
        /// so callers must check for null. A single malformed value anywhere, such as a point with
        /// one coordinate, a colour above 255 or an empty integer cell, therefore rejects the whole
        /// file rather than skipping that element.
        /// </summary>
        public CLAModel LoadModel(string filepath)
        {
            System.Globalization.NumberFormatInfo nfinfo;
            
            object idbt, bt_draw_id, bid, frame_id, frd_id, idelem, spdef_id, spdata_id;
            // List separator set for every multi-value cell. With RemoveEmptyEntries, "1,
            // 2;3\r\n4" splits into "1","2","3","4". Because ',' is a separator, values inside
            // lists cannot carry group separators.
            char[] splitter = {',',';',' ','\r','\n'};
            
            try
            {
                // Fixed '.' decimal point, so numeric text parses the same whatever the machine's
                // culture.
                nfinfo = new System.Globalization.NumberFormatInfo();
                nfinfo.NumberDecimalSeparator = ".";
                nfinfo.NumberGroupSeparator = ",";
                nfinfo.NumberGroupSizes = new int[] { 3 };

                dtsModel = new System.Data.DataSet();

                // The schema is loaded first so that the tables and columns indexed by name below,
                // including the *_Id link columns, exist with the expected shape.
                dtsModel.ReadXmlSchema(Program.SchemaPath);    //read schema file
                dtsModel.ReadXml(filepath, System.Data.XmlReadMode.Auto);               //load file into dataset object

                //carica l'header
                string str_caption, str_name, str_version, str_info, str_support, str_website, strval1, strval2, strval3, strval4;
                string[] substrings = new string[0];
                string str_element;
                // Only the first row of header is read; an empty table throws and ends in the null
                // return.
                str_caption = dtsModel.Tables["header"].Rows[0]["caption"].ToString();
                str_name = dtsModel.Tables["header"].Rows[0]["name"].ToString();
                str_version = dtsModel.Tables["header"].Rows[0]["version"].ToString();
                str_info = dtsModel.Tables["header"].Rows[0]["info"].ToString();
                str_support = dtsModel.Tables["header"].Rows[0]["support"].ToString();
                str_website = dtsModel.Tables["header"].Rows[0]["website"].ToString();
                
                model = new CLAModel(str_caption, str_name, str_version, str_info, str_support, str_website);
                
                //carica parametri globali
                float val1, val4, val5, val6, val8, val9;
                // Like header, globalparams is read from its first row only.
                float f_splaylimit = Convert.ToSingle(dtsModel.Tables["globalparams"].Rows[0]["splaylimit"], nfinfo);
                byte b_manualmodify = Convert.ToByte(dtsModel.Tables["globalparams"].Rows[0]["manualmodify"]);
                model.SetGlobalParams(f_splaylimit, b_manualmodify);

                //carica i preset
                int i_boxtype_liminf, i_boxtype_limsup;
                CLAFrame frame;
                FRAMETYPE frame_type;
                int i_bands;
                CLAPreset preset;
                CLABoxType boxtype;
                CLASource source;                  
                System.Data.DataRow bt_row, src_row;  
                CLAConnector connector;
                CLASourceDef sourcedef;
                int idiv, numdivs;
                CLASPLdata spldata;
                
                // Each preset row becomes one CLAPreset, added to the model in table order.
                foreach (System.Data.DataRow preset_row in dtsModel.Tables["preset"].Rows)
                {
                    //carica i dettagli del preset
                    str_name = preset_row["name"].ToString();
                    strval1 = preset_row["boxrange"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    // boxrange parsing: "" gives 0..0, "3" gives 0..3, "2,5" gives 2..5; any
                    // values after the second are ignored.
                    if (substrings.Count() == 0)
                    {
                        i_boxtype_liminf = 0;
                        i_boxtype_limsup = 0;
                    }
                    else if (substrings.Count() == 1)
                    {
                        i_boxtype_liminf = 0;
                        i_boxtype_limsup = Convert.ToInt32(substrings[0], nfinfo);
                    }
                    else
                    {
                        i_boxtype_liminf = Convert.ToInt32(substrings[0], nfinfo);
                        i_boxtype_limsup = Convert.ToInt32(substrings[1], nfinfo);
                    }
                    //carica le gains del preset
                    preset = new CLAPreset(str_name, i_boxtype_liminf, i_boxtype_limsup);
                    // Gains are kept in file order, and their count is not checked against
                    // anything.
                    strval1 = preset_row["gains"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var substr in substrings)
                    {
                        //inserisce le gains nel preset
                        preset.gains.Add(Convert.ToSingle(substr, nfinfo));
                    }
                    //aggiunge il preset al modello
                    model.AddPreset(preset);
                }

                //carica i boxtype
                foreach (System.Data.DataRow row in dtsModel.Tables["boxtype"].Rows)
                {
                    //carica i dettagli del boxtype
                    str_caption = row["caption"].ToString();
                    str_name = row["name"].ToString();
                    val1 = Convert.ToSingle(row["weight"], nfinfo);
                    // Kept as the raw boxed value; the source and drawing scans below join child
                    // rows to this box type by comparing it with their boxtype_Id using Equals.
                    idbt = row["boxtype_Id"];
                    boxtype = new CLABoxType(str_caption, str_name, val1);
                    //carica le gains del boxtype
                    strval1 = row["gains"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    // Gains, delays and splaytypes are parsed independently, so their lengths may
                    // differ.
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var substr in substrings)
                    {
                        boxtype.gains.Add(Convert.ToSingle(substr, nfinfo));
                    }
                    //carica le delays del boxtype
                    strval2 = row["delays"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval2.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var substr in substrings)
                    {
                        boxtype.delays.Add(Convert.ToSingle(substr, nfinfo));
                    }
                    //carica i tipi di splay del boxtype
                    strval4 = row["splaytypes"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval4.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var substr in substrings)
                    {
                        boxtype.splaytypes.Add(Convert.ToInt32(substr, nfinfo));
                    }
                    //carica tutte le sorgenti relative al boxtype corrente
                    foreach (System.Data.DataRow src in dtsModel.Tables["source"].Rows)
                    {
                        // Every source row is scanned for each box type, and the matching rows are
                        // appended in table order.
                        if (src["boxtype_Id"].Equals(idbt)) //se l'id corrente coincide con l'id del boxtype corente
                        {
                            //carica i dettagli della sorgente
                            str_name = src["name"].ToString();
                            strval2 = src["point"].ToString();
                            strval3 = src["angles"].ToString();
                            strval1 = src["gains"].ToString();
                            str_element = src["sourcetype"].ToString();
                            source = new CLASource(str_name);
                            //carica il punto della sorgente
                            Array.Clear(substrings, 0, substrings.Length);
                            // The point must hold at least two numbers; extra numbers are ignored,
                            // and fewer throws an index error that aborts the load.
                            substrings = strval2.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                            source.position.x = Convert.ToSingle(substrings[0], nfinfo);
                            source.position.y = Convert.ToSingle(substrings[1], nfinfo);
                            //carica gli angoli della sorgente
                            Array.Clear(substrings, 0, substrings.Length);
                            substrings = strval3.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var substr in substrings)
                            {
                                source.angles.Add(Convert.ToSingle(substr, nfinfo));
                            }
                            //carica le gains della sorgente
                            Array.Clear(substrings, 0, substrings.Length);
                            substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var substr in substrings)
                            {
                                source.gains.Add(Convert.ToSingle(substr, nfinfo));
                            }
                            // Parsed without nfinfo; an empty cell throws a FormatException, which
                            // aborts the load.
                            source.sourcetype = Convert.ToInt32(str_element);
                            //aggiunge la sorgente corrente al boxypae corrente
                            boxtype.sources.Add(source);
                        }
                    }
                    //carica il disegno del boxtype
                    foreach (var draw_elem in dtsModel.Tables["boxtype_drawing"].Rows)
                    {
                        // Two-level join: boxtype_drawing rows belonging to this box type, then
                        // the boxtype_draw_point rows belonging to each of those drawings. All
                        // matching points go into one flat drawing list in table order.
                        bt_row = (System.Data.DataRow)draw_elem;
                        // Read before the ownership test, so it always holds the id of the current
                        // drawing row.
                        bt_draw_id = bt_row["boxtype_drawing_Id"];
                        if (bt_row["boxtype_Id"].Equals(idbt))
                        {
                            foreach (var pnt_elem in dtsModel.Tables["boxtype_draw_point"].Rows)
                            {
                                src_row = (System.Data.DataRow)pnt_elem;
                                if (src_row["boxtype_drawing_Id"].Equals(bt_draw_id))
                                {
                                    strval1 = src_row["boxtype_draw_point_value"].ToString();
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    val8 = Convert.ToSingle(substrings[0], nfinfo);
                                    val9 = Convert.ToSingle(substrings[1], nfinfo);
                                    boxtype.drawing.Add(new CLAPoint2D(val8, val9));
                                }
                            }
                        }
                    }
                    //carica altri dettagli del boxtype
                    strval1 = row["nextpivot"].ToString();
                    // nextpivot and centerofmass each need at least two numbers, as x then y.
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    boxtype.nextpivot.x = Convert.ToSingle(substrings[0], nfinfo);
                    boxtype.nextpivot.y = Convert.ToSingle(substrings[1], nfinfo);
                    strval1 = row["centerofmass"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    boxtype.centerofmass.x = Convert.ToSingle(substrings[0], nfinfo);
                    boxtype.centerofmass.y = Convert.ToSingle(substrings[1], nfinfo);
                    strval2 = row["color"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval2.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    // The colour needs three integers from 0 to 255 in R, G, B order; FromArgb
                    // with three arguments makes it fully opaque, and a value above 255 throws.
                    boxtype.rgb = System.Drawing.Color.FromArgb(Convert.ToByte(substrings[0], nfinfo), Convert.ToByte(substrings[1], nfinfo), Convert.ToByte(substrings[2], nfinfo));
                    //aggiunge al modello il boxtype corrente
                    model.AddBoxType(boxtype);
                }

                //carica i frame
                foreach (System.Data.DataRow row in dtsModel.Tables["frame"].Rows)
                {
                    //carica i dettagli del frame
                    str_caption = row["caption"].ToString();
                    str_name = row["name"].ToString();
                    val1 = Convert.ToSingle(row["weight"], nfinfo);
                    // The integer is cast to FRAMETYPE with no range check, so any number is
                    // accepted as a frame type.
                    frame_type = (FRAMETYPE)(Convert.ToInt32(row["type"], nfinfo));
                    frame_id = row["frame_Id"];
                    frame = new CLAFrame(str_caption, str_name, frame_type, val1);
                    //carica il disegno del frame
                    foreach (var draw_elem in dtsModel.Tables["frame_drawing"].Rows)
                    {
                        // Same two-level drawing join as for box types, using frame_drawing and
                        // frame_draw_point.
                        src_row = (System.Data.DataRow)draw_elem;
                        frd_id = src_row["frame_drawing_Id"];
                        if (src_row["frame_Id"].Equals(frame_id))
                        {
                            foreach (var pnt_elem in dtsModel.Tables["frame_draw_point"].Rows)
                            {
                                bt_row = (System.Data.DataRow)pnt_elem;
                                if (bt_row["frame_drawing_Id"].Equals(frd_id))
                                {
                                    strval1 = bt_row["frame_draw_point_value"].ToString();
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    val8 = Convert.ToSingle(substrings[0], nfinfo);
                                    val9 = Convert.ToSingle(substrings[1], nfinfo);
                                    frame.drawing.Add(new CLAPoint2D(val8, val9));
                                }
                            }
                        }
                    }
                    //carica altri dettagli del frame
                    strval1 = row["nextpivot"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    frame.nextpivot.x = Convert.ToSingle(substrings[0], nfinfo);
                    frame.nextpivot.y = Convert.ToSingle(substrings[1], nfinfo);
                    strval1 = row["centerofmass"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    frame.centerofmass.x = Convert.ToSingle(substrings[0], nfinfo);
                    frame.centerofmass.y = Convert.ToSingle(substrings[1], nfinfo);
                    //carica i pinpoints
                    foreach (System.Data.DataRow draw_elem in dtsModel.Tables["pinpoints"].Rows)
                    {
                        // Pinpoints follow the same pattern: pinpoints rows owned by the frame,
                        // then their pinpoint rows, each holding an x,y pair.
                        frd_id = draw_elem["pinpoints_Id"];
                        if (draw_elem["frame_Id"].Equals(frame_id))
                        {
                            foreach (System.Data.DataRow pnt_elem in dtsModel.Tables["pinpoint"].Rows)
                            {
                                if (pnt_elem["pinpoints_Id"].Equals(frd_id))
                                {
                                    strval1 = pnt_elem["pinpoint_value"].ToString();
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    val8 = Convert.ToSingle(substrings[0], nfinfo);
                                    val9 = Convert.ToSingle(substrings[1], nfinfo);
                                    frame.pinpoints.Add(new CLAPoint2D(val8, val9));
                                }
                            }
                        }
                    }
                    //carica il colore
                    strval1 = row["color"].ToString();
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    // Frame colour follows the same three-byte RGB rule as box types.
                    frame.rgb = System.Drawing.Color.FromArgb(Convert.ToByte(substrings[0], nfinfo), Convert.ToByte(substrings[1], nfinfo), Convert.ToByte(substrings[2], nfinfo));
                    //aggiunge il frame al modello
                    model.AddFrame(frame);
                }

                
                //carica i connettori
                foreach (System.Data.DataRow row in dtsModel.Tables["connector"].Rows)
                {
                    // Connector endpoints are kept as plain names; they are not resolved against
                    // the loaded box types or frames.
                    strval3 = row["src_elem"].ToString();
                    strval4 = row["dst_elem"].ToString();
                    strval2 = row["angles"].ToString();
                    connector = new CLAConnector(strval3, strval4);
                    Array.Clear(substrings, 0, substrings.Length);
                    substrings = strval2.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var substr in substrings)
                    {
                        connector.angles.Add(Convert.ToSingle(substr, nfinfo));
                    }
                    //aggiunge il connettore al modello
                    model.AddConnector(connector);
                }

                //carica le sourcepec
                foreach (System.Data.DataRow row in dtsModel.Tables["sourcedef"].Rows)
                {
                    //carica i dettagli dela sourcedef
                    str_name = row["name"].ToString();
                    // resolution becomes the angular step used to size every spldata array of this
                    // definition.
                    val5 = Convert.ToSingle(row["resolution"], nfinfo);
                    // Parsed without nfinfo, and only stored; the number of spldata entries comes
                    // from the matching rows, not from this value.
                    i_bands = Convert.ToInt32(row["nbands"]);
                    spdef_id = row["sourcedef_Id"];
                    sourcedef = new CLASourceDef(str_name, i_bands, val5);
                    foreach (System.Data.DataRow bd_elem in dtsModel.Tables["bands"].Rows)
                    {
                        spdata_id = bd_elem["bands_Id"];
                        if (bd_elem["sourcedef_Id"].Equals(spdef_id))
                        {
                            //carica la spldata
                            foreach (System.Data.DataRow spd_elem in dtsModel.Tables["spldata"].Rows)
                            {
                                if (spd_elem["bands_Id"].Equals(spdata_id))
                                {
                                    val4 = Convert.ToSingle(spd_elem["freq"], nfinfo);
                                    strval2 = spd_elem["splmax"].ToString();
                                    val6 = Convert.ToSingle(spd_elem["sens"], nfinfo);
                                    // Rounded to the nearest integer: resolution 5 gives 72 and 7
                                    // gives 51.43, rounded to 51. A resolution of 0 makes the
                                    // quotient infinite, so the conversion throws and the load
                                    // fails.
                                    numdivs = Convert.ToInt32(360.0f / val5);
                                    spldata = new CLASPLdata(val4, val6, numdivs);
                                    strval1 = spd_elem["levels_V"].ToString();
                                    strval3 = spd_elem["phases_V"].ToString();
                                    strval4 = spd_elem["levels_H"].ToString();
                                    string strval5 = spd_elem["phases_H"].ToString();
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval2.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    // splmax needs at least three numbers; fewer throws and aborts
                                    // the load.
                                    spldata.splmax[0] = Convert.ToSingle(substrings[0], nfinfo);
                                    spldata.splmax[1] = Convert.ToSingle(substrings[1], nfinfo);
                                    spldata.splmax[2] = Convert.ToSingle(substrings[2], nfinfo);
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval1.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    // Values are written from index 0 onwards: fewer than numdivs
                                    // leave trailing zeros, while more than numdivs run past the
                                    // array end and abort the load. The same holds for the three
                                    // loops below.
                                    for (idiv = 0; idiv < substrings.Length; idiv++)
                                    {
                                        spldata.levels_V[idiv] = Convert.ToSingle(substrings[idiv], nfinfo);
                                    }
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval3.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    for (idiv = 0; idiv < substrings.Length; idiv++)
                                    {
                                        spldata.phases_V[idiv] = Convert.ToSingle(substrings[idiv], nfinfo);
                                    }
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval4.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    for (idiv = 0; idiv < substrings.Length; idiv++)
                                    {
                                        spldata.levels_H[idiv] = Convert.ToSingle(substrings[idiv], nfinfo);
                                    }
                                    Array.Clear(substrings, 0, substrings.Length);
                                    substrings = strval5.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
                                    for (idiv = 0; idiv < substrings.Length; idiv++)
                                    {
                                        spldata.phases_H[idiv] = Convert.ToSingle(substrings[idiv], nfinfo);
                                    }
                                    sourcedef.spldata.Add(spldata);
                                }
                            }
                        }
                    }
                    //aggiunge la sourcedef corrente al modello
                    model.AddSourceDef(sourcedef);
                }
            }
            catch (Exception ex)
            {
                // The exception source is used as the window title; the dataset is cleared and
                // released so that a failed load leaves no table data in memory.
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (dtsModel != null)
                {
                    dtsModel.Clear();
                    dtsModel.Dispose();
                }
                // The model field may still hold a partly built model here, but only null is
                // returned.
                return null;
            }
            // On success the DataSet is kept in dtsModel and not disposed.
            return model;
        }
    }

    /// <summary>
    /// Keeps UCAudienceArea controls in a vertical column on a parent control, starting at
    /// location. Each area's top is location.Y plus (its height + 10) times its index: with a
    /// height of 100 and location (20,30), the third area sits at (20,250).
    /// </summary>
    public class CLAAudiences
    {
        /// <summary>
        /// Vertical gap in pixels between consecutive areas.
        /// </summary>
        private const int SPACE_BETWEEN_CTRL = 10;
        private Control parent;
        /// <summary>
        /// Top-left corner of the first area, in the parent's coordinates.
        /// </summary>
        System.Drawing.Point location;
        public List<UCAudienceArea> ctrlAreas;

        public CLAAudiences(Control par, System.Drawing.Point loc)
        {
            parent = par;
            location = loc;
            ctrlAreas = new List<UCAudienceArea>();
        }

        /// <summary>
        /// Creates a blank area and places it below the existing ones; its slot comes from the
        /// current count, so it must be computed before the area is added to ctrlAreas.
        /// </summary>
        public void addNewArea()
        {
            UCAudienceArea newarea;
            int x, y;
            newarea = new UCAudienceArea();
            // The control is attached to the parent before its position is set.
            this.parent.Controls.Add(newarea);
            x = this.location.X;
            y = this.location.Y + (newarea.Size.Height + SPACE_BETWEEN_CTRL) * this.ctrlAreas.Count;
            newarea.Location = new System.Drawing.Point(x, y);
            newarea.Show();
            ctrlAreas.Add(newarea);
        }

        /// <summary>
        /// Same placement as addNewArea, but the control is built from an existing CLAAudienceArea
        /// passed by reference.
        /// </summary>
        public void addArea(CLAAudienceArea prj_area)
        {
            UCAudienceArea newarea;
            int x, y;
            newarea = new UCAudienceArea(ref prj_area);
            this.parent.Controls.Add(newarea);
            x = this.location.X;
            y = this.location.Y + (newarea.Size.Height + SPACE_BETWEEN_CTRL) * this.ctrlAreas.Count;
            newarea.Location = new System.Drawing.Point(x, y);
            newarea.Show();
            ctrlAreas.Add(newarea);
        }

        /// <summary>
        /// Removes the given area from both the parent control and the list, disposes it, then
        /// restacks the remaining ones.
        /// </summary>
        public void removeArea(UCAudienceArea area)
        {
            // If area is not in ctrlAreas, nothing is removed, disposed or redrawn.
            int x, y, i;
            foreach (UCAudienceArea uca in this.ctrlAreas)
            {
                if (uca.Equals(area))
                {
                    this.parent.Controls.Remove(area);
                    // The list is changed while it is being enumerated; the break below leaves the
                    // loop before the enumerator advances again, which would otherwise throw an
                    // InvalidOperationException.
                    ctrlAreas.Remove(area);
                    area.Dispose();
                    //ricalcola le coordinate di tutte le aree successive
                    i = 0;
                    foreach (UCAudienceArea newarea in this.ctrlAreas)
                    {
                        x = this.location.X;
                        // Restacks from index 0 using each area's own height, closing the gap left
                        // by the removed one.
                        y = this.location.Y + (newarea.Size.Height + SPACE_BETWEEN_CTRL) * i++;
                        newarea.Location = new System.Drawing.Point(x, y);
                        newarea.Show();
                    }
                    // Asks the main form to redraw after removal; this happens only when an area
                    // was actually found.
                    Program.mainform.UpdateSystemDrawings();
                    break;
                }
            } 
            
        }

    }
}
