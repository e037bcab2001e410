/*
 * Binds one box of a system to a box type and a connector from a CLAModel, and keeps the chosen
 * settings as 1-based indices into their lists. SelectBox must succeed first: it finds the
 * connector leading from the previous element, looks up the box type by name, sets valid and
 * resets the indices. The Select…Index methods change one index, where 0 means the first entry
 * equal to 0.0. They return 0 on success, 1 while invalid, and 2 or 3 when out of range. The Get…
 * methods turn indices back into values, giving 0.0 with code 1 when they cannot.
 */
using System;
using System.Runtime.Serialization;

namespace LiAr
{
    [Serializable()]
    public class CLASystemBox : ISerializable
    {
        /// <summary>
        /// Source of the connectors and box types searched by SelectBox.
        /// </summary>
        public CLAModel m_model;
        public CLABoxType m_boxtype;
        public CLAConnector m_connector;
        public string name;
        /// <summary>
        /// One 1-based index per source of m_boxtype, sized in SelectBox.
        /// </summary>
        public int[] sourceangles;
        public int[] sourcegains;
        /// <summary>
        /// gain, delay and boxangle hold 1-based indices into m_boxtype.gains, m_boxtype.delays and
        /// m_connector.angles, not the values themselves.
        /// </summary>
        public int gain;
        public int delay;
        public bool mute;
        public int boxangle;
        public bool valid;

        public CLASystemBox(CLAModel prj_model)
        {
            m_model = prj_model;
            name = String.Empty;
            sourceangles = null;
            sourcegains = null;
            gain = 0;
            delay = 0;
            boxangle = 0;
            mute = false;
            m_boxtype = null;
            m_connector = null;
            valid = false;
        }

        /// <summary>
        /// With an empty box_name, the first connector whose src_elem is prev_name chooses the box
        /// by its dst_elem; otherwise the connector must match both names. Returns −1 when no
        /// connector matches, 1 when one matches but no box type has that name, and 0 on success.
        /// </summary>
        public int SelectBox(string box_name, string prev_name)
        {
            int i;
            bool boxFound = false;
            foreach (CLAConnector connItem in m_model.GetConnectors())
            {
                if (box_name == String.Empty)
                {
                    if (connItem.src_elem == prev_name)
                    {
                        box_name = connItem.dst_elem;
                        boxFound = true;
                        m_connector = connItem;
                        break;
                    }
                }
                else if (connItem.dst_elem == box_name && connItem.src_elem == prev_name)
                {
                    boxFound = true;
                    m_connector = connItem;
                    break;
                }
            }

            if (boxFound == false)
            {
                valid = false;
                name = String.Empty;
                // Arrays are zeroed before being dropped, so any other holder of the same array
                // sees zeros too.
                if (this.sourceangles != null)
                    System.Array.Clear(this.sourceangles, 0, this.sourceangles.Length);
                this.sourceangles = null;
                if (this.sourcegains != null)
                    System.Array.Clear(this.sourcegains, 0, this.sourcegains.Length);
                this.sourcegains = null;
                gain = 0;
                delay = 0;
                boxangle = 0;
                m_boxtype = null;
                m_connector = null;
                return -1;
            }
            else
            {

                foreach (CLABoxType boxtypeItem in m_model.GetBoxtypes())
                {
                    if (boxtypeItem.name == box_name)
                    {
                        // valid must be set before the index calls below, because each of them
                        // returns 1 and stores nothing while valid is false.
                        valid = true;
                        name = box_name;
                        m_boxtype = boxtypeItem;
                        sourceangles = new int[m_boxtype.sources.Count];
                        sourcegains = new int[m_boxtype.sources.Count];
                        // Each source starts at its first angle and gain, and the box at its first
                        // gain, delay and connector angle. The return codes are ignored, so an
                        // empty list leaves that index as it was, which is 0 for the new source
                        // arrays.
                        for (i = 0; i < m_boxtype.sources.Count; i++)
                        {
                            SelectSourceAngleIndex(1, i);
                            SelectSourceGainIndex(1, i);
                        }

                        SelectGainIndex(1);
                        SelectDelayIndex(1);
                        SelectBoxAngleIndex(1);

                        return 0;
                    }
                }

                // Reached when no box type has the chosen name; the box ends in the same cleared
                // state as above but returns 1.
                valid = false;
                name = String.Empty;

                if (this.sourceangles != null)
                    System.Array.Clear(this.sourceangles, 0, this.sourceangles.Length);
                this.sourceangles = null;
                if (this.sourcegains != null)
                    System.Array.Clear(this.sourcegains, 0, this.sourcegains.Length);
                this.sourcegains = null;
                gain = 0;
                delay = 0;
                boxangle = 0;
                m_boxtype = null;
                m_connector = null;
                return 1;
            }
        }

        /// <summary>
        /// source_angle 0 picks the first angle equal to 0.0 and falls back to 1; angles {−10, 0,
        /// 10} give index 2. Other values must lie in 1..Count or the call returns 3; a bad
        /// source_index gives 2.
        /// </summary>
        public int SelectSourceAngleIndex(int source_angle, int source_index)
        {
            int i;
            if (valid == true)
            {
                if (source_index >= 0 && source_index < m_boxtype.sources.Count)
                {
                    if (source_angle == 0)
                    {
                        sourceangles[source_index] = 1;
                        for (i = 0; i < m_boxtype.sources[source_index].angles.Count; i++)
                        {
                            if (m_boxtype.sources[source_index].angles[i] == 0.0f)
                            {
                                sourceangles[source_index] = i + 1;
                                break;
                            }
                        }
                        return 0;
                    }
                    else
                    {
                        if (source_angle >= 1 && source_angle <= m_boxtype.sources[source_index].angles.Count)
                        {
                            sourceangles[source_index] = source_angle;
                            return 0;
                        }
                        else
                            return 3;
                    }
                }
                else
                    return 2;
            }
            else
                return 1;
        }


        /// <summary>
        /// Same rules as SelectSourceAngleIndex, applied to the source's gains list.
        /// </summary>
        public int SelectSourceGainIndex(int source_gain, int source_index)
        {
            int i;
            if (valid == true)
            {
                if (source_index >= 0 && source_index < m_boxtype.sources.Count)
                {
                    if (source_gain == 0)
                    {
                        sourcegains[source_index] = 1;
                        for (i = 0; i < m_boxtype.sources[source_index].gains.Count; i++)
                        {
                            if (m_boxtype.sources[source_index].gains[i] == 0.0f)
                            {
                                sourcegains[source_index] = i + 1;
                                break;
                            }
                        }
                        return 0;
                    }
                    else
                    {
                        if (source_gain >= 1 && source_gain <= m_boxtype.sources[source_index].gains.Count)
                        {
                            sourcegains[source_index] = source_gain;
                            return 0;
                        }
                        else
                            return 3;
                    }
                }
                else
                    return 2;
            }
            else
                return 1;
        }

        /// <summary>
        /// box_gain 0 picks the first 0.0 entry in m_boxtype.gains and falls back to 1; other
        /// values must lie in 1..Count or the call returns 2.
        /// </summary>
        public int SelectGainIndex(int box_gain)
        {
            int i;
            if (valid == true)
            {
                if (box_gain == 0)
                {
                    gain = 1;
                    for (i = 0; i < m_boxtype.gains.Count; i++)
                    {
                        if (m_boxtype.gains[i] == 0.0f)
                        {
                            gain = i + 1;
                            break;
                        }
                    }
                    return 0;
                }
                else
                {
                    if (box_gain >= 1 && box_gain <= m_boxtype.gains.Count)
                    {
                        gain = box_gain;
                        return 0;
                    }
                    else
                        return 2;
                }
            }
            else
                return 1;
        }

        /// <summary>
        /// Same rule, applied to m_boxtype.delays.
        /// </summary>
        public int SelectDelayIndex(int box_delay)
        {
            int i;
            if (valid == true)
            {
                if (box_delay == 0)
                {
                    delay = 1;
                    for (i = 0; i < m_boxtype.delays.Count; i++)
                    {
                        if (m_boxtype.delays[i] == 0.0f)
                        {
                            delay = i + 1;
                            break;
                        }
                    }
                    return 0;
                }
                else
                {
                    if (box_delay >= 1 && box_delay <= m_boxtype.delays.Count)
                    {
                        delay = box_delay;
                        return 0;
                    }
                    else
                        return 2;
                }
            }
            else
                return 1;
        }


        /// <summary>
        /// Same rule, applied to the connector's angles, so the choice depends on the connector
        /// found by SelectBox rather than on the box type.
        /// </summary>
        public int SelectBoxAngleIndex(int box_boxangle)
        {
            int i;
            if (valid == true)
            {
                if (box_boxangle == 0)
                {
                    boxangle = 1;
                    for (i = 0; i < m_connector.angles.Count; i++)
                    {
                        if (m_connector.angles[i] == 0.0f)
                        {
                            boxangle = i + 1;
                            break;
                        }
                    }
                    return 0;
                }
                else
                {
                    if (box_boxangle >= 1 && box_boxangle <= m_connector.angles.Count)
                    {
                        boxangle = box_boxangle;
                        return 0;
                    }
                    else
                        return 2;
                }
            }
            else
                return 1;
        }

        /// <summary>
        /// Reads the angle at boxangle − 1 without a range check, so boxangle must already lie in
        /// 1..Count.
        /// </summary>
        public int GetBoxAngle(ref float tilt)
        {
            if (valid == true)
            {
                tilt = m_connector.angles[boxangle - 1];
                return 0;
            }
            else
            {
                tilt = 0.0f;
                return 1;
            }
        }

        public int GetBoxGain(ref float box_gain)
        {
            if (valid == true)
            {
                box_gain = m_boxtype.gains[gain - 1];
                return 0;
            }
            else
            {
                box_gain = 0.0f;
                return 1;
            }

        }

        public int GetBoxDelay(ref float box_delay)
        {
            if (valid == true)
            {
                // The stored value is divided by 1000; 5 gives 0.005.
                box_delay = m_boxtype.delays[delay - 1] / 1000.0f;
                return 0;
            }
            else
            {
                box_delay = 0.0f;
                return 1;
            }
        }

        /// <summary>
        /// Takes the source's angle in degrees, multiplies it by sign and converts it to radians;
        /// 30 with sign −1 gives about −0.5236. angle_index is 1-based, and any index out of range
        /// gives 0.0 and code 1.
        /// </summary>
        public int GetSourceAngle(int source_index, int angle_index, float sign, ref float source_angle)
        {
            if (valid == true)
            {
                if (0 <= source_index && source_index < m_boxtype.sources.Count)
                {
                    if (0 < angle_index && angle_index <= m_boxtype.sources[source_index].angles.Count)
                    {
                        source_angle = sign * m_boxtype.sources[source_index].angles[angle_index - 1] / 180.0f * (float)Math.PI;
                        return 0;
                    }
                }
            }
            source_angle = 0.0f;
            return 1;
        }

        /// <summary>
        /// Same lookup without the radian conversion.
        /// </summary>
        public int GetSourceAngleDeg(int source_index, int angle_index, float sign, ref float source_angle)
        {
            if (valid == true)
            {
                if (0 <= source_index && source_index < m_boxtype.sources.Count)
                {
                    if (0 < angle_index && angle_index <= m_boxtype.sources[source_index].angles.Count)
                    {
                        source_angle = sign * m_boxtype.sources[source_index].angles[angle_index - 1];
                        return 0;
                    }
                }
            }
            source_angle = 0.0f;
            return 1;
        }

        /// <summary>
        /// Unlike GetBoxGain, this method range-checks both indices.
        /// </summary>
        public int GetSourceGain(int source_index, int gain_index, ref float source_gain)
        {
            if (valid == true)
            {
                if (0 <= source_index && source_index < m_boxtype.sources.Count)
                {
                    if (0 < gain_index && gain_index <= m_boxtype.sources[source_index].gains.Count)
                    {
                        source_gain = (m_boxtype.sources[source_index].gains[gain_index - 1]);
                        return 0;
                    }
                }
            }
            source_gain = 0.0f;
            return 1;
        }

        /// <summary>
        /// Returns a new array, but the points in it are the box type's own objects.
        /// </summary>
        public CLAPoint2D[] GetDrawings()
        {
            if (valid == true)
                return m_boxtype.drawing.ToArray();
            else
                return null;
        }

        /// <summary>
        /// Restores the name, the chosen indices and mute under the box_ keys that GetObjectData
        /// writes; the model, box type and connector references are not among them.
        /// </summary>
        public CLASystemBox (SerializationInfo info, StreamingContext ctxt)
        {
            name = (String)info.GetValue("box_name", typeof(string));
            sourceangles = (int[])info.GetValue("box_sourceangles", typeof(int[]));
            sourcegains = (int[])info.GetValue("box_sourcegains", typeof(int[]));
            gain = (int)info.GetValue("box_gain", typeof(int));
            delay = (int)info.GetValue("box_delay", typeof(int));
            boxangle = (int)info.GetValue("box_boxangle", typeof(int));
            mute = (bool)info.GetValue("mute", typeof(bool));
        }


        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("box_name", name);
            info.AddValue("box_sourceangles", sourceangles);
            info.AddValue("box_sourcegains", sourcegains);
            info.AddValue("box_gain", gain);
            info.AddValue("box_delay", delay);
            info.AddValue("box_boxangle", boxangle);
            info.AddValue("mute", mute);
        }
    }
}
