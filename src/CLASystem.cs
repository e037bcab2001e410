/*
 * Describes one system: a position and rotation, a frame with a chosen pinpoint, and an ordered
 * chain of boxes hung from it, plus delay, splay, mark and preset settings. GetCenterOfMass walks
 * the chain pivot by pivot, adding up box angles, to get the weighted center of mass and, for
 * flown frames, its angle from the vertical through a given pivot. It needs the frame and boxes
 * already resolved against the model (m_frame and m_boxtype set). The two bounds methods cut the
 * line through position at angle rotation against a rectangle, for plan and sectional drawing.
 * Saving uses fixed key names, and a load with missing keys falls back to defaults.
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
    /// Saved under explicit keys that partly differ from the field names, so the key strings, not
    /// the fields, define the stored format.
    /// </summary>
    [Serializable]
    public class CLASystem : ISerializable
    {
        /// <summary>
        /// Set to flown by the first constructor; GetCenterOfMass uses the resolved frame's own
        /// type, not this field.
        /// </summary>
        public FRAMETYPE type;
        public CLAPoint3D position;
        public int tilt;
        public float angleDP, beamwidthDP;                      // normalizzati tra -60 e 60
        public float angleDP_lastvalid;                         // angolo e apertura dell'ultima valida: da usare in caso si abbia problemi nel calcolo di nuovi
        public float beamwidthDP_lastvalid;
        /// <summary>
        /// Not assigned by the first constructor, so a new system starts at 0.
        /// </summary>
        public int security_factor;
        public float rotation;
        public CLASystemFrame frame;
        public List<CLASystemBox> boxes;
        public List<float> delay_src;                           // compensazione delle delay sorgenti in funzione della temperatura
        public float norm_delay;                                // normalization delay in function of --> average frequency
        public List<float[]> theta;                             // retarded splay considered in the function of -->compensationdelay 
        public int index_splaytype;
        public int index_autosplay;
        /// <summary>
        /// Both constructors create three marks labelled 1 to 3 when none are loaded.
        /// </summary>
        public List<CLAMark> marks;

        /// <summary>
        /// Still written and read under the key globalEQ, so the stored key set stays the same.
        /// </summary>
        public CLAGlobalEQ globalEQ_deprecated;

        public bool preset_enabled;
        public int preset_indexsel;

        public CLASystem(CLAModel prj_model)
        {
            type = FRAMETYPE.FRAMETYPE_FLOWN;
            position = new CLAPoint3D(0, 0, 0);
            tilt = 0;
            angleDP = 0; 
            beamwidthDP = 0;
            angleDP_lastvalid = 0;
            beamwidthDP_lastvalid = 0;
            rotation = 0;
            preset_enabled = false;
            preset_indexsel = 0;
            index_autosplay = 0;
            index_splaytype = 0;
            frame = new CLASystemFrame(prj_model);
            boxes = new List<CLASystemBox>();
            delay_src = new List<float>();
            norm_delay = 0;
            theta = new List<float[]>();

            marks = new List<CLAMark>();
            marks.Add(new CLAMark("1", System.Drawing.Color.Orange));
            marks.Add(new CLAMark("2", System.Drawing.Color.Blue));
            marks.Add(new CLAMark("3", System.Drawing.Color.Green));

            // Needs a non-null model with at least one frame, because SetDefault reads
            // GetFrames()[0], and frame must already exist because SetDefault selects on it.
            SetDefault(prj_model);

            globalEQ_deprecated = new CLAGlobalEQ();
        }
        public void SetDefault(CLAModel prj_model)
        {
            // The return codes of both selections are not checked.
            frame.SelectFrame(prj_model.GetFrames()[0].name);             // frame predefinito: il primo del modello
            frame.SelectPinpointIndex(1);                           // pinpoint predefinito: il primo
        }

        // Calcola il centro di massa del sistema e l'angolo
        public int GetCenterOfMass(CLAPoint2D sys_pivot, ref CLAPoint2D center_of_mass, ref float total_weight, ref float sys_angle)
        {
            bool bCheckForAngle;
            float sign;
            CLAPoint2D pivotA, pivotB;
            float tmpangle, A, B, C, H, K, S, X;

            // frame
            if (frame.valid == true)
            {
                S = -frame.GetPinpoint().x + position.x;
                X = -frame.GetPinpoint().y + position.y;
                // sign sets the chain's y direction: +1 for flown, -1 for stacked, 0 otherwise,
                // which flattens box y offsets and passes a zero angle to each rotation.
                if (frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN)
                {
                    sign = 1;
                }
                else if (frame.m_frame.type == FRAMETYPE.FRAMETYPE_STACKED)
                {
                    sign = -1;
                }
                else
                {
                    sign = 0;
                }
                // The sum starts with the frame's center of mass times its weight, in the frame's
                // own coordinates, and the chain starts at the frame's nextpivot.
                center_of_mass.x = frame.m_frame.centerofmass.x * frame.m_frame.weight;
                center_of_mass.y = frame.m_frame.centerofmass.y * frame.m_frame.weight;
                total_weight = frame.m_frame.weight;
                pivotA = new CLAPoint2D();
                pivotA.x = frame.m_frame.nextpivot.x;
                pivotA.y = frame.m_frame.nextpivot.y;
            }
            else return (-1);

            // box
            CLAPoint2D c, pivotB_rotated;
            if (boxes != null)
            {
                if (boxes.Count > 0) bCheckForAngle = true;
                else bCheckForAngle = false;
                tmpangle = 0;
                foreach (CLASystemBox myBox in boxes)
                {
                    // angolo
                    C = 0;
                    myBox.GetBoxAngle(ref C);
                    // tmpangle is the running sum of box angles, so each box is turned by its own
                    // angle plus all those above it: angles 2, 3, 4 give turns of 2, 5 and 9.
                    tmpangle += C;
                    // centro di massa
                    c = new CLAPoint2D();
                    // The box's center of mass is placed relative to the current pivot, then
                    // rotated about that pivot by sign times the running angle before being
                    // weighted into the sum.
                    c.x = myBox.m_boxtype.centerofmass.x + pivotA.x;
                    c.y = sign * myBox.m_boxtype.centerofmass.y + pivotA.y;
                    A = 0;
                    B = 0;
                    c.GetRotatedPoint(sign * tmpangle, pivotA, ref A, ref B);
                    c.x = A;
                    c.y = B;
                    center_of_mass.x += (c.x * myBox.m_boxtype.weight);
                    center_of_mass.y += (c.y * myBox.m_boxtype.weight);
                    total_weight += myBox.m_boxtype.weight;
                    // nuovo pivot
                    pivotB = new CLAPoint2D();
                    // The next pivot is found the same way, so the following box hangs from this
                    // box's rotated nextpivot.
                    pivotB.x = pivotA.x + myBox.m_boxtype.nextpivot.x;
                    pivotB.y = pivotA.y + sign * myBox.m_boxtype.nextpivot.y;
                    A = 0;
                    B = 0;
                    pivotB.GetRotatedPoint(sign * tmpangle, pivotA, ref A, ref B);
                    pivotA.x = A;
                    pivotA.y = B;
                }
            }
            else return 0; // nessun box

            // Turns the weighted sum into an average; a zero total weight leaves the sum
            // unchanged.
            if (total_weight != 0)
            {
                center_of_mass.x /= total_weight;
                center_of_mass.y /= total_weight;
            }

            // Only a flown frame with at least one box gets an angle: 90° minus the elevation of
            // the center of mass seen from sys_pivot, signed by the side it lies on. Example: an
            // offset of (1, -1) gives atan2(1, 1) = 45°, so sys_angle = 45; a center straight
            // below gives A = 0, K = 0 and so 0.
            if (frame.m_frame.type == FRAMETYPE.FRAMETYPE_FLOWN && bCheckForAngle == true)
            {
                A = center_of_mass.x - sys_pivot.x;
                K = Math.Sign(A);

                A = Math.Abs(A);
                B = Math.Abs(center_of_mass.y - sys_pivot.y);
                sys_angle = (K * (90 - Convert.ToSingle(Math.Atan2(B, A) / Math.PI * 180.0)));
            }
            else
            {
                sys_angle = 0;
            }

            return (0);
        }

        public CLAPoint2D[] GetPlanViewBounds(CLAPoint3D pTR, CLAPoint3D pBL)
        {
            int i, j;
            float Xi = pBL.x;
            float Yi = pBL.y;
            float Xs = pTR.x;
            float Ys = pTR.y;
            CLAPoint2D[] retval = new CLAPoint2D[2];
            for (i = 0; i < 2; i++) retval[i] = new CLAPoint2D();

            // rotation is in degrees; m is the slope of the line through position.
            float rad = (rotation * (float)Math.PI / 180);
            float m = Convert.ToSingle(Math.Tan(rad));
            if (m == 0)
            {
                // A zero slope gives the horizontal segment across the full x range at position.y.
                retval[0].x = Xi;
                retval[0].y = position.y;
                retval[1].x = Xs;
                retval[1].y = position.y;
            }
            else if (Single.IsInfinity(m))
            {
                retval[0].x = position.x;
                retval[0].y = Ys;
                retval[1].x = position.x;
                retval[1].y = Yi;
            }
            else
            {
                // The line is cut against the four edge lines in the order y=Ys, y=Yi, x=Xi, x=Xs,
                // and the first two points inside the rectangle (edges included) are returned.
                // Example: position (0,0), rotation 45° and bounds (-10,-5) to (10,5) give (5,5)
                // then (-5,-5); x=±10 meet the line at y=±10, outside.
                CLAPoint2D[] P = new CLAPoint2D[4];
                for (i = 0; i < 4; i++) P[i] = new CLAPoint2D();
                // x = (y - yi) / m + xi --> line eq.

                P[0].x = ((Ys - (position.y - m * position.x)) / m);                // punto intersezione con y = Ys
                P[0].y = Ys;
                P[1].x = ((Yi - (position.y - m * position.x)) / m);                // punto intersezione con y = Yi
                P[1].y = Yi;
                // y = m(x - xi) + yi --> line eq.

                P[2].x = Xi;                                                        // punto intersezione con x = Xi
                P[2].y = position.y + m * (Xi - position.x);
                P[3].x = Xs;                                                        // punto intersezione con x = Xs
                P[3].y = position.y + m * (Xs - position.x);

                j = 0;
                for (i = 0; i < 4; i++)
                {
                    if ((Xi <= P[i].x && P[i].x <= Xs) && (Yi <= P[i].y && P[i].y <= Ys))
                    {
                        retval[j].x = P[i].x;
                        retval[j].y = P[i].y;
                        j++;
                    }

                    // If fewer than two points fall inside, the remaining entries stay as new
                    // CLAPoint2D objects; a line through a corner can return that corner twice.
                    if (j >= 2)
                    {
                        break;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Like GetPlanViewBounds, but the intersections are rotated by -rotation into the line's
        /// own axis and sorted by x, and the middle two are returned.
        /// </summary>
        public CLAPoint2D[] GetSectionalViewBounds(CLAPoint3D pTR, CLAPoint3D pBL)
        {
            int i;
            float Xi = pBL.x;
            float Xs;
            float Ys = pTR.y;
            Xs = pTR.x;
            float Yi = pBL.y;
            CLAPoint2D[] P = new CLAPoint2D[4];
            for (i = 0; i < 4; i++) P[i] = new CLAPoint2D();
            // x = (y - yi) / m + xi --> equazione retta
            // y = m(x - xi) + yi --> equazione retta


            CLAPoint2D[] retval;
            float[] tmpval = new float[4];
            float rad = (rotation * (float)Math.PI / 180);
            float m = Convert.ToSingle(Math.Tan(rad));
            float tmpx, tmpy;

            if (m == 0)
            {
                // The horizontal and vertical cases fill all four slots with the two end points,
                // each twice, so the middle-two pick after sorting still gives one point at each
                // end: Xi, Xi, Xs, Xs yields Xi and Xs.
                P[0].x = Xi;
                P[0].y = position.y;
                P[1].x = Xs;
                P[1].y = position.y;
                P[2].x = Xi;
                P[2].y = position.y;
                P[3].x = Xs;
                P[3].y = position.y;
            }
            else if (Single.IsInfinity(m))
            {
                P[0].x = position.x;
                P[0].y = Yi;
                P[1].x = position.x;
                P[1].y = Ys;
                P[2].x = position.x;
                P[2].y = Yi;
                P[3].x = position.x;
                P[3].y = Ys;
            }
            else
            {

                P[0].x = ((Yi - (position.y - m * position.x)) / m);                // punto intersezione con y = Yi
                P[0].y = Yi;
                P[1].x = ((Ys - (position.y - m * position.x)) / m);                // punto intersezione con y = Ys
                P[1].y = Ys;

                P[2].x = Xi;                                                        // punto intersezione con x = Xi
                P[2].y = position.y + m * (Xi - position.x);
                P[3].x = Xs;                                                        // punto intersezione con x = Xs
                P[3].y = position.y + m * (Xs - position.x);
            }

            // Rotates each point by -rad so x becomes the distance along the line.
            tmpx = P[0].x * Convert.ToSingle(Math.Cos(rad)) + P[0].y * Convert.ToSingle(Math.Sin(rad));
            // tmpy is the same for every point of the line: its perpendicular offset,
            // -position.x·sin + position.y·cos.
            tmpy = -P[0].x * Convert.ToSingle(Math.Sin(rad)) + P[0].y * Convert.ToSingle(Math.Cos(rad));
            P[0].x = tmpx;
            P[0].y = tmpy;

            tmpx = P[1].x * Convert.ToSingle(Math.Cos(rad)) + P[1].y * Convert.ToSingle(Math.Sin(rad));
            tmpy = -P[1].x * Convert.ToSingle(Math.Sin(rad)) + P[1].y * Convert.ToSingle(Math.Cos(rad));
            P[1].x = tmpx;
            P[1].y = tmpy;

            tmpx = P[2].x * Convert.ToSingle(Math.Cos(rad)) + P[2].y * Convert.ToSingle(Math.Sin(rad));
            tmpy = -P[2].x * Convert.ToSingle(Math.Sin(rad)) + P[2].y * Convert.ToSingle(Math.Cos(rad));
            P[2].x = tmpx;
            P[2].y = tmpy;

            tmpx = P[3].x * Convert.ToSingle(Math.Cos(rad)) + P[3].y * Convert.ToSingle(Math.Sin(rad));
            tmpy = -P[3].x * Convert.ToSingle(Math.Sin(rad)) + P[3].y * Convert.ToSingle(Math.Cos(rad));
            P[3].x = tmpx;
            P[3].y = tmpy;

            retval = new CLAPoint2D[2];
            for (i = 0; i < 2; i++) retval[i] = new CLAPoint2D();
            // bubble sort
            int count;
            int len = P.Length;
            Boolean swapped = true;
            CLAPoint2D tmpP;

            // Each pass moves the largest remaining x to the end, so the scanned length shrinks by
            // one; the loop stops after a pass with no swap.
            while (swapped)
            {
                swapped = false;
                for (count = 0; count < (len - 1); count++)
                {
                    if (P[count].x > P[count + 1].x)
                    {
                        tmpP = P[count];
                        P[count] = P[count + 1];
                        P[count + 1] = tmpP;
                        swapped = true;
                    }
                }
                len--;
            }
            // Along the line, the outer two intersections lie beyond the rectangle and the middle
            // two are where the line enters and leaves it. Example: the 45° case above gives x of
            // -14.14, -7.07, 7.07 and 14.14, so ±7.07 are returned, each with y 0.
            retval[0].x = P[1].x;
            retval[0].y = P[1].y;
            retval[1].x = P[2].x;
            retval[1].y = P[2].y;

            return retval;
        }

        public void SetBoxMute(int index, bool mute)
        {
            // An out-of-range index is ignored without error.
            if (index >= 0 && index < boxes.Count) boxes[index].mute = mute;
        }


        #region '========================= Serializable ======================='
        /// <summary>
        /// serialization handling
        /// </summary>
        public CLASystem(SerializationInfo info, StreamingContext ctxt)
        {
            // Any missing key (in a file of an older version) aborts the reads that follow and
            // shows a warning; the fields it leaves keep a new system's values (lists, marks and
            // EQ included), and an unnamed frame, which LoadProjectData then does not find.
            position = new CLAPoint3D(0, 0, 0);
            frame = new CLASystemFrame(null);
            boxes = new List<CLASystemBox>();
            delay_src = new List<float>();
            marks = new List<CLAMark> { new CLAMark("1", System.Drawing.Color.Orange),
                new CLAMark("2", System.Drawing.Color.Blue), new CLAMark("3", System.Drawing.Color.Green) };
            theta = new List<float[]>();
            globalEQ_deprecated = new CLAGlobalEQ();
            try
            {
                // Written as the enum and read back as an int, then cast to FRAMETYPE.
                type = (FRAMETYPE)info.GetValue("type", typeof(int));
                position = (CLAPoint3D)info.GetValue("position", typeof(CLAPoint3D));
                tilt = (int)info.GetValue("tilt", typeof(int));
                // The keys angle, beamwidth, delay and globalEQ differ from the field names and
                // must stay as they are; the last-valid angle fields are not stored and start at 0
                // after loading.
                angleDP = (float)info.GetValue("angle", typeof(float));
                beamwidthDP = (float)info.GetValue("beamwidth", typeof(float));
                security_factor = (int)info.GetValue("security_factor", typeof(int));

                rotation = (float)info.GetValue("rotation", typeof(float));
                frame = (CLASystemFrame)info.GetValue("frame", typeof(CLASystemFrame));
                boxes = (List<CLASystemBox>)info.GetValue("boxes", typeof(List<CLASystemBox>));
                delay_src = ((List<float>)info.GetValue("delay", typeof(List<float>)));
                marks = ((List<CLAMark>)info.GetValue("marks", typeof(List<CLAMark>)));
                preset_enabled = ((bool)info.GetValue("preset_enabled", typeof(bool)));
                theta = ((List<float[]>)info.GetValue("theta", typeof(List<float[]>)));
                norm_delay = ((float)info.GetValue("norm_delay", typeof(float)));
                globalEQ_deprecated = ((CLAGlobalEQ)info.GetValue("globalEQ", typeof(CLAGlobalEQ)));

                preset_indexsel = ((int)info.GetValue("preset_indexsel", typeof(int)));
                index_splaytype = ((int)info.GetValue("index_splaytype", typeof(int)));
                index_autosplay = ((int)info.GetValue("index_autosplay", typeof(int)));
            }
            catch
            {
                MessageBox.Show("Project file is outdated.\nUpload may be corrupted.",
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
		~CLASystem()
		{
			// Runs at garbage collection and only empties the lists.
			if (boxes != null) boxes.Clear();
			if (delay_src != null) delay_src.Clear();
			if (theta != null) theta.Clear();
		}


        /// <summary>
        /// serialization handling
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Keys must match those read by the loading constructor; angleDP_lastvalid and
            // beamwidthDP_lastvalid are not written.
            info.AddValue("type", type);
            info.AddValue("position", position);
            info.AddValue("tilt", tilt);
            info.AddValue("angle", angleDP);
            info.AddValue("beamwidth", beamwidthDP);
            info.AddValue("security_factor", security_factor);
            info.AddValue("rotation", rotation);
            info.AddValue("frame", frame);
            info.AddValue("boxes", boxes);
            info.AddValue("delay", delay_src);
            info.AddValue("marks", marks);
            info.AddValue("preset_enabled", preset_enabled);
            info.AddValue("theta", theta);
            info.AddValue("norm_delay", norm_delay);
            info.AddValue("globalEQ", globalEQ_deprecated);

            info.AddValue("preset_indexsel", preset_indexsel);
            info.AddValue("index_splaytype", index_splaytype);
            info.AddValue("index_autosplay", index_autosplay);
        }

        #endregion

    }
}
