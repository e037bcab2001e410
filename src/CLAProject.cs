/*
 * Holds one project: site and environment data, the model it uses (saved as a name and version),
 * its audience areas and its systems, each a frame followed by a chain of boxes. AddBox and the
 * Select* methods forward to the system, box or frame, pass back any nonzero code unchanged, and
 * set changed only on success. The Get* methods build DataTables for selection lists from the
 * model's frames, box types and connectors. After loading, model stays null until LoadProjectData
 * finds it among the given models and relinks frames, boxes and connectors by name.
 * GetSourceDefsMatrices turns a source definition into flat band-by-angle arrays with unwrapped
 * phases in radians.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace LiAr
{
    /// <summary>
    /// Serialized through ISerializable with explicit string keys, so renaming a field does not
    /// affect saved files but renaming a key does.
    /// </summary>
    [Serializable]
    public class CLAProject : ISerializable
    {
        /// <summary>
        /// Dirty flag: true after construction and after successful edits, cleared when
        /// GetObjectData writes the project or when loading reads every key.
        /// </summary>
        public bool changed;
        public string name;
        public string author;
        public DateTime date;
        public string location;
        public float temperature;
        public float pressure;
        public float humidity;
        public string notes;
        public string image_file_path;
        /// <summary>
        /// Built from the lower bounds given to the constructor (Xi, Yi, Zi), while TR takes the
        /// upper ones; SetAreaBounds passes both to each area's SetBounds.
        /// </summary>
        public CLAPoint3D BL;
        public CLAPoint3D TR;
        /// <summary>
        /// model itself is not serialized, so this name and model_version are what LoadProjectData
        /// matches to find it again.
        /// </summary>
        public string model_name;
        public string model_version;

        public CLAModel model;
        public List<CLAAudienceArea> areas;
        public List<CLASystem> systems;

        /// <summary>
        /// Copied from Program.settings when the project is created and saved with it, so a
        /// reloaded project keeps its own value.
        /// </summary>
        public int index_split_freq;

        /// <summary>
        /// Created new by both constructors and not among the saved keys, so a reloaded project
        /// gets a fresh instance.
        /// </summary>
        public CLAGlobalEQ globalEQ;
        public CLAProject(string prj_name, DateTime prj_date, CLAModel prj_model,
            float Xi, float Yi, float Zi, float Xs, float Ys, float Zs)
        {
            name = prj_name;
            date = prj_date;
            model = prj_model;
            // prj_model may be null, as the loading constructor passes it; the name and version
            // then stay empty until the stored values are read.
            if (model != null)
            {
                model_name = model.GetName();
                model_version = model.GetVersion();
            }
            else
            {
                model_name = String.Empty;
                model_version = String.Empty;
            }
            BL = new CLAPoint3D(Xi, Yi, Zi);
            TR = new CLAPoint3D(Xs, Ys, Zs);
            areas = new List<CLAAudienceArea>();
            systems = new List<CLASystem>();
            globalEQ = new CLAGlobalEQ();
            changed = true;
            index_split_freq = Program.settings.index_split_freq;
            SetDefault();
        }
        /// <summary>
        /// Turns stored names back into live model objects: first the model by name and version,
        /// then for each system its frame, each box's type and the connector into that box. Returns
        /// false at the first name that cannot be matched, and true only when all of them match.
        /// </summary>
        public bool LoadProjectData(List<CLAModel> models)
        {
            // cerca il modello usato dal progetto tra quelli privilegiati
            bool bCheck;
            string tmpParent = String.Empty;
            bCheck = false;
            foreach (CLAModel myModel in models)
            {
                if ((model_name.Equals(myModel.GetName())) && (model_version.Equals(myModel.GetVersion())))
                {
                    bCheck = true;
                    model = myModel;
                    break;
                }
            }

            if (!bCheck) return false;// il modello utilizzato dal progetto non è stato trovato

            foreach (CLASystem mySys in systems)
            {
                // frame
                mySys.frame.m_model = model;
                // bCheck is reused as the found flag for every lookup, so it is cleared before
                // each search.
                bCheck = false;
                foreach (CLAFrame myFrame in model.GetFrames())
                {
                    if (mySys.frame.name.Equals(myFrame.name))
                    {
                        // tmpParent holds the previous element of the chain, first the frame name
                        // and then each box name, because a box needs a connector from its
                        // predecessor to itself.
                        tmpParent = myFrame.name;
                        mySys.frame.m_frame = myFrame;
                        mySys.frame.valid = true;
                        bCheck = true;
                        break;
                    }
                }
                if (!bCheck) return false;

                // boxes
                foreach (CLASystemBox mySysBox in mySys.boxes)
                {
                    mySysBox.m_model = model;

                    bCheck = false;
                    foreach (CLABoxType myBoxType in model.GetBoxtypes())
                    {
                        if (mySysBox.name.Equals(myBoxType.name))
                        {
                            mySysBox.m_boxtype = myBoxType;
                            bCheck = true;
                            break;
                        }
                    }
                    if (!bCheck) return false;

                    bCheck = false;
                    foreach (CLAConnector myConn in model.GetConnectors())
                    {
                        // Example: frame F with boxes A then B needs connectors F→A and A→B; a
                        // missing A→B makes the whole load return false.
                        if ((tmpParent.Equals(myConn.src_elem)) && (mySysBox.name.Equals(myConn.dst_elem)))
                        {
                            mySysBox.m_connector = myConn;
                            bCheck = true;
                            break;
                        }
                    }
                    if (!bCheck) return false;

                    mySysBox.valid = true;
                    tmpParent = mySysBox.name;
                }
            }

            // Areas hold no model references, so they are marked valid without any lookup.
            foreach (CLAAudienceArea myArea in areas)
            {
                myArea.valid = true;
            }
            return true; // tutto come da c.s.
        }
        /// <summary>
        /// Runs at garbage collection and only resets fields and empties the areas list.
        /// </summary>
        ~CLAProject()
        {
            name = string.Empty;
            date = DateTime.MinValue;
            if (BL != null)
            {
                BL.x = 0;
                BL.y = 0;
                BL.z = 0;
            }
            if (TR != null)
            {
                TR.x = 0;
                TR.y = 0;
                TR.z = 0;
            }
            if (areas != null) areas.Clear();
        }

        public CLASystem AddSystem()
        {
            CLASystem newItem = new CLASystem(model); // inizializza il sistema
            // Default placement: x at __XMIN__ but not below 0, y at the middle of the Y range, z
            // at 0.375 of ZMIN+ZMAX; for example a Z range of 0 to 20 gives z = 7.5.
            newItem.position = new CLAPoint3D(Math.Max(Program.settings.__XMIN__, 0), (Program.settings.__YMAX__ + Program.settings.__YMIN__) / 2, (Program.settings.__ZMAX__ + Program.settings.__ZMIN__) * 0.375F);
            newItem.angleDP = 0;
            newItem.beamwidthDP = 0;
            newItem.index_autosplay = 0;
            newItem.index_splaytype = 0;
            newItem.tilt = 0;

            newItem.rotation = 0;

            systems.Add(newItem);
            return newItem;
        }
        public int AddBox(string prev_element_name, ref CLASystemBox refobj, ref CLASystem refsys)
        {
            int check;
            CLASystemBox newItem = new CLASystemBox(model); // inizializza la box
            // seleziona DI DEFAULT il primo box che è collegabile al precedente in senso logico
            if ((check = newItem.SelectBox(String.Empty, prev_element_name)) != 0)
            {
                refobj = null;
                return check;
            }
            // The box goes at the end of the chain, where SelectBox and LoadProjectData take the
            // previous box, or the frame for the first box, as its predecessor.
            refsys.boxes.Add(newItem);
            refobj = newItem;
            changed = true;
            return 0;
        }
        public int AddAudience(
            ref CLAAudienceArea refobj,
            System.Drawing.Color color,
            string name,
            float px0, float py0, float pz0,
            float pLx,float pLy,float pz1,
            float pangle,
            CLAPoint3D pBL, CLAPoint3D pTR)
        {
            // The area is always added and 0 returned; the bounds are not checked here.
            CLAAudienceArea newItem = new CLAAudienceArea(
                name,
                color,
                px0,
                py0,
                pz0,
                pLx,
                pLy,
                pz1,
                pangle,
                pBL,
                pTR);
            areas.Add(newItem);
            refobj = newItem;
            changed = true;
            return 0;
        }
        public int RemoveSystem(CLASystem refobj)
        {
            // 0 when the object was found and removed, 1 when it is not in the list; the other
            // Remove methods use the same codes.
            if (systems.Remove(refobj))
                return 0;
            else
                return 1;
        }
        public int RemoveBox(CLASystemBox refobj, ref CLASystem refsys)
        {
            if (refsys.boxes.Remove(refobj))
                return 0;
            else
                return 1;
        }
        public int RemoveAudience(CLAAudienceArea refobj)
        {
            if (areas.Remove(refobj))
                return 0;
            else
                return 1;
        }
        public int SelectFrame(string key, ref CLASystem refsys)
        {
            int checks = 0;
            // A frame error code is passed through as it is; changed is set only after success.
            if ((checks = refsys.frame.SelectFrame(key))!= 0)
                return checks;
            changed = true;
            return 0;
        }
        public int SelectPinpoint(int key, ref CLASystem refsys)
        {
            int checks = 0;
            if ((checks = refsys.frame.SelectPinpointIndex(key)) !=0)
                return checks;
            changed = true;
            return 0;            
        }
        public int SelectBox(string key, int i, ref CLASystem refsys)
        {
            int checks = 0;
            string tmp;
            // The predecessor passed to the box is the frame for index 0 and the previous box
            // otherwise, so the choice is checked against the connector into position i; i must be
            // a valid index into refsys.boxes.
            if (i == 0)
                tmp = refsys.frame.name;
            else
                tmp = refsys.boxes[i - 1].name;
            if ((checks = refsys.boxes[i].SelectBox(key, tmp)) != 0)
                return checks;
            changed = true;
            return 0;

        }
        public int SelectSourceAngle(int key, int i, int j, ref CLASystem refsys)
        {
            int checks = 0;
            // i picks the box and j the source inside it; the box returns the code.
            if ((checks = refsys.boxes[i].SelectSourceAngleIndex(key, j)) != 0)
                return checks;
            changed = true;
            return 0;            
        }
        public int SelectSourceGain(int key, int i, int j, ref CLASystem refsys)
        {
            int checks = 0;
            if ((checks = refsys.boxes[i].SelectSourceGainIndex(key, j))!= 0)
                return checks;
            changed = true;
            return 0;            
        }
        public int SelectGain(int key, int i, ref CLASystem refsys)
        {
            int checks = 0;
            if ((checks = refsys.boxes[i].SelectGainIndex(key)) != 0)
                return checks;
            changed = true;
            return 0;        
        }
        public int SelectDelay(int key, int i, ref CLASystem refsys)
        {
            int checks = 0;
            if ((checks = refsys.boxes[i].SelectDelayIndex(key))!= 0)
                return checks;
            changed = true;
            return 0;            
        }
        public int SelectBoxAngle(int key, int i, ref CLASystem refsys)
        {
            int checks = 0;
            if ((checks = refsys.boxes[i].SelectBoxAngleIndex(key)) != 0)
                return checks;
            changed = true;
            return 0;            
        }
        /// <summary>
        /// restituisce true quando la box dst_elem è logicamente collegabile alla box src_elem
        /// </summary>
        public bool CheckConnection(string src_elem, string dst_elem)
        {
            bool retval = false;
            // Linear scan of the model's connectors; direction matters, so a match for (A, B) says
            // nothing about (B, A).
            foreach (CLAConnector myconn in model.GetConnectors())
            {
                if (myconn.dst_elem == dst_elem && myconn.src_elem == src_elem)
                {
                    retval = true;
                    break;
                }
            }
            return retval;
        }
        public int SetAreaColor(ref CLAAudienceArea refobj, System.Drawing.Color color)
        {
            // Returns 1 only for a null reference.
            if (refobj != null)
            {
                refobj.color = color;
                return 0;
            }
            else
                return 1;
        }
        /// <summary>
        /// imposta fattore di scala per la dimensione dell'area audience e la sua rotazione attorno all'asse z
        /// </summary>
        public int SetAreaBounds(ref CLAAudienceArea refobj,
            float px0, float py0, float pz0,
            float pLx, float pLy, float pz1,
                        float pangle)
        {
            // 0 only when the area exists and its SetBounds accepts the values against the
            // project's BL and TR; a null area and a rejected setting both give 1.
            if (refobj != null)
                if (refobj.SetBounds(
                    px0,py0, pz0,
                    pLx,pLy, pz1,pangle, BL, TR))
                    return 0;

            return 1;
        }

        /// <summary>
        /// used for lens correction
        /// </summary>
        public void SetDefault()
        {
            temperature = 20; //20°C	
            pressure = 1010; // 1010 hPa sea level std atm
            humidity = 60; // in percentage 0-100
        }

        /************************************** GESTIONE DEI RIFERIMENTI AL MODELLO ***************************************/

        /// <summary>
        /// restituisce un DataTable contenente i frame della configurazione corrente
        /// </summary>
        public DataTable GetSystemFrames()
        {
            // Both columns hold untyped strings: ID_frame carries the frame name, the key that
            // SelectFrame takes, and frame shows the caption plus the type label looked up in
            // STR_FRAMETYPE.str by the enum's integer value.
            DataTable retval = new DataTable();
            retval.Columns.Add("ID_frame");
            retval.Columns.Add("frame");

            foreach (CLAFrame myframe in model.GetFrames())
            {
                retval.Rows.Add(
                        new object[]
                    {
                        myframe.name,
                        myframe.caption+" ("+STR_FRAMETYPE.str[(int)myframe.type]+")"
                    });
            }
            return retval;
        }

        public DataTable GetFramePinpoints(ref CLASystem sys)
        {
            // Returns null when the system's frame is not resolved. Otherwise there is one row per
            // pinpoint with 1-based IDs: three pinpoints give 1, 2, 3. This matches
            // CLASystem.SetDefault, where SelectPinpointIndex(1) picks the first pinpoint.
            if (sys.frame.valid == true)
            {
                int i;
                DataTable retval = new DataTable();
                retval.Columns.Add("ID_pinpoint", typeof(int));
                retval.Columns.Add("pinpoint");

                i = 0;
                foreach (CLAPoint2D mypp in sys.frame.m_frame.pinpoints)
                {
                    i++;
                    retval.Rows.Add(new object[] { i, i.ToString() });
                }
                return retval;
            }
            return null;
        }
        public DataTable GetBoxTypes(string prev_element_name)
        {
            DataTable retval = new DataTable();
            retval.Columns.Add("ID_boxtype");
            retval.Columns.Add("boxtype");
            
            // One row per connector leaving prev_element_name, keyed by the destination name and
            // shown with its caption; several connectors with the same pair list that destination
            // more than once.
            foreach (CLAConnector myConnector in model.GetConnectors())
            {
                if (myConnector.src_elem == prev_element_name)
                {
                    retval.Rows.Add(new object[] { myConnector.dst_elem, GetCaptionFromName(myConnector.dst_elem) });
                }
            }
            return retval;
        }
        public DataTable GetSourceAngles(string box_name, int i)
        {
            int count;
            DataTable retval = new DataTable();
            retval.Columns.Add("ID_sourceangle", typeof(int));
            retval.Columns.Add("sourceangle");

            count = 0;
            // count runs across every box type named box_name, giving 1-based IDs, and each angle
            // is shown negated, so a stored 5 appears as -5; i must be a valid source index of
            // that box type.
            foreach (CLABoxType mybox in model.GetBoxtypes())
            {
                if (mybox.name == box_name)
                {
                    foreach (float ang in mybox.sources[i].angles)
                    {
                        count++;
                        retval.Rows.Add(new object[]
                    {count,
                    (-ang).ToString()});
                    }
                }
            }
            return retval;
        }
        public DataTable GetSourceGains(string box_name, int i)
        {
            int count;
            DataTable retval = new DataTable();
            retval.Columns.Add("ID_sourcegain", typeof(int));
            retval.Columns.Add("sourcegain");

            count = 0;
            // Same layout as GetSourceAngles, but gains are shown as stored, not negated.
            foreach (CLABoxType mybox in model.GetBoxtypes())
            {
                if (mybox.name == box_name)
                {
                    foreach (float g in mybox.sources[i].gains)
                    {
                        count++;
                        retval.Rows.Add(new object[]
                    {count,
                    g.ToString()});
                    }
                }
            }
            return retval;
        }
        public DataTable GetGains(string box_name)
        {
            int count;
            DataTable retval = new DataTable();
            retval.Columns.Add("ID_gain", typeof(int));
            retval.Columns.Add("gain");

            count = 0;
            // Box-level gains with 1-based IDs; an unknown box_name yields an empty table.
            foreach (CLABoxType mybox in model.GetBoxtypes())
            {
                if (mybox.name == box_name)
                {
                    foreach (float g in mybox.gains)
                    {
                        count++;
                        retval.Rows.Add(new object[]
                    {count,
                    g.ToString()});
                    }
                }
            }
            return retval;
        }
        public DataTable GetDelays(string box_name)
        {
            int count;
            DataTable retval = new DataTable();
            retval.Columns.Add("ID_delay", typeof(int));
            retval.Columns.Add("delay");

            count = 0;
            // Box-level delays with 1-based IDs; an unknown box_name yields an empty table.
            foreach (CLABoxType mybox in model.GetBoxtypes())
            {
                if (mybox.name == box_name)
                {
                    foreach (float d in mybox.delays)
                    {
                        count++;
                        retval.Rows.Add(new object[]
                    {
                        count,
                        d.ToString()
                    });
                    }
                }
            }
            return retval;
        }
        public DataTable GetBoxAngles(string prev_element_name, string element_name)
        {
            int count;
            DataTable retval = new DataTable();
            retval.Columns.Add("ID_boxangle", typeof(int));
            retval.Columns.Add("boxangle");

            count = 0;
            // Angles come from the connector joining the two elements, not from the box type, so
            // the same box can offer different angles after different predecessors; like source
            // angles they are shown negated.
            foreach(CLAConnector myconn in model.GetConnectors())
            {
                if(myconn.src_elem == prev_element_name &&
                    myconn.dst_elem == element_name)
                {
                    foreach(float a in myconn.angles)
                    {
                        count++;
                        retval.Rows.Add(new object[]
                    {
                        count,
                        (-a).ToString()
                    });
                    }
                }
            }
            return retval;
        }
        public string GetCaptionFromName(string element_name)
        {
            // Box types are searched before frames, so a name used by both returns the box
            // caption; an unknown name gives an empty string.
            foreach (CLABoxType mybox in model.GetBoxtypes())
                if (mybox.name == element_name)
                    return mybox.caption;

            foreach (CLAFrame myframe in model.GetFrames())
                if (myframe.name == element_name)
                    return myframe.caption;

            return String.Empty;
        }

        /************************************** GESTIONE DELLE SORGENTI ***************************************/

        public int GetSourceDefsMatrices(string source_name,
            ref float[] module_matrixV, 
            ref float[] phase_matrixV,
            ref float[] module_matrixH,
            ref float[] phase_matrixH,
            ref int nangles,
           int splmax_selected_index, ref float[] splmax_matrix,
            ref float[] freqs, ref float resolution)
        {
            // The four matrices are set to null first, so a missing source (return 1) shows as
            // null arrays; nangles, resolution, freqs and splmax_matrix keep what the caller
            // passed in that case.
            module_matrixV = null;
            phase_matrixV = null;
            module_matrixH = null;
            phase_matrixH = null;
            foreach (CLASourceDef _cSource in model.GetSourceDefs())
            {
                if (_cSource.name == source_name)
                {
                    float tmpangleV, tmpangleVprev;
                    float tmpangleH, tmpangleHprev;

                    // resolution comes back in radians, and nangles is 360 divided by the step in
                    // degrees, truncated: a 5° step gives 72 angles and about 0.0873 rad, a 7°
                    // step gives 51.
                    resolution = (_cSource.resolution * (float)Math.PI / 180); 
                    nangles = (int)(360 / _cSource.resolution);

                    // The arrays are band-major: band k fills indices k*nangles to
                    // k*nangles+nangles-1. The copies assume each band's arrays hold nangles
                    // values and spldata has at most bands entries.
                    module_matrixV = new float[_cSource.bands * nangles];
                    phase_matrixV = new float[_cSource.bands * nangles];
                    module_matrixH = new float[_cSource.bands * nangles];
                    phase_matrixH = new float[_cSource.bands * nangles];

                    splmax_matrix = new float[_cSource.bands];
                    freqs = new float[_cSource.bands];
                    float[] circ_norm_h = new float[nangles];
                    int k = 0;
                    foreach (CLASPLdata _cSPL in _cSource.spldata)
                    {
                        _cSPL.levels_V.CopyTo(module_matrixV, k * nangles);
                        _cSPL.phases_V.CopyTo(phase_matrixV, k * nangles);
                        _cSPL.levels_H.CopyTo(module_matrixH, k * nangles);
                        _cSPL.phases_H.CopyTo(phase_matrixH, k * nangles);
                        // splmax_selected_index picks one entry of each band's splmax list.
                        splmax_matrix[k] = _cSPL.splmax[splmax_selected_index];
                        freqs[k] = _cSPL.freq;
                        // circ norm H:
                        _cSPL.levels_H.CopyTo(circ_norm_h, 0);
                        circ_norm_h.CopyTo(module_matrixH, k * nangles);
                        
                        // The unwrap offsets restart at zero for each band, and the first angle of
                        // a band is only converted to radians, so it anchors that band's unwrapped
                        // curve.
                        float horizontal_unwrap_off = 0;
                        float vertical_unwrap_off = 0;
                        tmpangleVprev = (phase_matrixV[k * nangles] * (float)Math.PI / 180);
                        tmpangleV = tmpangleVprev;
                        phase_matrixV[k * nangles] = tmpangleV;
                        tmpangleHprev = (phase_matrixH[k * nangles] * (float)Math.PI / 180);
                        tmpangleH = tmpangleHprev;
                        phase_matrixH[k * nangles] = tmpangleH;

                        for (int m = 1; m < nangles; m++)  // unwrap phase 
                        {
                            tmpangleV = (phase_matrixV[k * nangles + m] * (float)Math.PI / 180);
                            tmpangleV -= vertical_unwrap_off;
                            // A step of π or more between neighbours counts as a wrap: the running
                            // offset moves by 2π and the value is brought back next to the
                            // previous one. Example: 170° then -170° are 2.967 and -2.967 rad; the
                            // drop of 5.93 is at least π, so 2π is added, giving 3.316 rad (190°).
                            // A following -160° then becomes 3.491 rad (200°) through the stored
                            // offset.
                            if (tmpangleV - tmpangleVprev >= Math.PI)
                            {
                                vertical_unwrap_off += 2 * (float)Math.PI;
                                tmpangleV -= 2 * (float)Math.PI;
                            }
                            else if (tmpangleVprev - tmpangleV >= Math.PI)
                            {
                                vertical_unwrap_off -= 2 * (float)Math.PI;
                                tmpangleV += 2 * (float)Math.PI;
                            }
                            tmpangleVprev = tmpangleV;
                            phase_matrixV[k * nangles + m] = tmpangleV;

                            // Horizontal phases go through the same unwrap with their own offset
                            // and previous value.
                            tmpangleH = (phase_matrixH[k * nangles + m] * (float)Math.PI / 180);
                            tmpangleH -= horizontal_unwrap_off;
                            if (tmpangleH - tmpangleHprev >= Math.PI)
                            {
                                horizontal_unwrap_off += 2 * (float)Math.PI;
                                tmpangleH -= 2 * (float)Math.PI;
                            }
                            else if (tmpangleHprev - tmpangleH >= Math.PI)
                            {
                                horizontal_unwrap_off -= 2 * (float)Math.PI;
                                tmpangleH += 2 * (float)Math.PI;
                            }
                            tmpangleHprev = tmpangleH;
                            phase_matrixH[k * nangles + m] = tmpangleH;
                        }
                        k++;
                    }
                    // Only the first source definition with a matching name is used.
                    return 0;
                }
            }
            return 1;
        }
        
        #region '========================= Serializable ======================='
        /// <summary>
        /// serialization handling
        /// </summary>
        public CLAProject(SerializationInfo info, StreamingContext ctxt)
            : this(String.Empty, DateTime.MinValue, null, Program.settings.__XMIN__, Program.settings.__YMIN__, Program.settings.__ZMIN__,
                   Program.settings.__XMAX__, Program.settings.__YMAX__, Program.settings.__ZMAX__)
        {
            // As in CLASystem, a missing key (in a file of an older version) stops the remaining
            // reads and shows a warning; the fields it leaves keep a new project's values.
            try
            {

                // The chained constructor has already run with a null model, so lists, globalEQ,
                // environment defaults and bounds from Program.settings are in place before any
                // key is read; the keys must match those written by GetObjectData.
                name = (string)info.GetValue("name", typeof(string));
                author = (string)info.GetValue("author", typeof(string));
                date = (DateTime)info.GetValue("date", typeof(DateTime));
                location = (string)info.GetValue("location", typeof(string));
                temperature = (float)info.GetValue("temperature", typeof(float));
                pressure = (float)info.GetValue("pressure", typeof(float));
                humidity = (float)info.GetValue("humidity", typeof(float));
                notes = (string)info.GetValue("notes", typeof(string));
                image_file_path = (string)info.GetValue("image_file_path", typeof(string));
                BL = (CLAPoint3D)info.GetValue("BL", typeof(CLAPoint3D));
                TR = (CLAPoint3D)info.GetValue("TR", typeof(CLAPoint3D));
                model_name = (string)info.GetValue("model_name", typeof(string));
                model_version = (string)info.GetValue("model_version", typeof(string));
                // model risolto nella deserializzaione del programma
                areas = (List<CLAAudienceArea>)info.GetValue("areas", typeof(List<CLAAudienceArea>));
                systems = (List<CLASystem>)info.GetValue("systems", typeof(List<CLASystem>));
                index_split_freq = (int)info.GetValue("index_split_freq", typeof(int));
                // Cleared only when every key was read; an early failure leaves it true from the
                // chained constructor.
                changed = false;
            }
            catch
            {
                MessageBox.Show("Project file is outdated.\nUpload may be corrupted.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// serialization handling
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Keys here and in the loading constructor must stay identical; the model reference
            // and globalEQ are not written, and model_name and model_version are what
            // LoadProjectData later uses to relink the model.
            info.AddValue("name", name);
            info.AddValue("author", author);
            info.AddValue("date", date);
            info.AddValue("location", location);
            info.AddValue("temperature", temperature);
            info.AddValue("pressure", pressure);
            info.AddValue("humidity", humidity);
            info.AddValue("notes", notes);
            info.AddValue("image_file_path", image_file_path);
            info.AddValue("BL", BL);
            info.AddValue("TR", TR);
            info.AddValue("model_name", model_name);
            info.AddValue("model_version", model_version);
            info.AddValue("areas", areas);
            info.AddValue("systems", systems);
            info.AddValue("index_split_freq", index_split_freq);
            // Saving clears the dirty flag.
            changed = false;
        }

        #endregion

    }
}
