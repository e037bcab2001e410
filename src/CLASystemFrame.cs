/*
 * Binds a system to one frame of a CLAModel by name and keeps a 1-based pinpoint choice on it.
 * SelectFrame must succeed before SelectPinpointIndex, GetDrawings or GetPinpoint do anything.
 * Only the frame name and pinpoint index are serialized.
 */
using System;
using System.Runtime.Serialization;

namespace LiAr
{
    [Serializable()]
    public class CLASystemFrame : ISerializable
    {
        public CLAModel m_model ;
        public CLAFrame m_frame ;
        public string name;
        public int pinpoint;
        public bool valid;

        public CLASystemFrame(CLAModel prj_model)
        {
            m_model = prj_model;
            name = String.Empty;
            pinpoint = 0;
            m_frame = null;
            valid = false;
        }

        /// <summary>
        /// A match leaves pinpoint as it was, so an earlier choice carries over to the new frame,
        /// and GetPinpoint checks its range again. No match clears everything and returns 1.
        /// </summary>
        public int SelectFrame(string frame_name)
        {
            foreach (CLAFrame item in m_model.GetFrames())
            {
                if (item.name == frame_name)
                {
                    valid = true;
                    name = frame_name;
                    m_frame = item;
                    return 0;
                }
            }

            valid = false;
            name = String.Empty;
            pinpoint = 0;
            m_frame = null;
            return 1 ;
        }

        /// <summary>
        /// Returns 0 when the index is stored, 1 while no frame is selected, and 2 outside
        /// 1..pinpoints.Count.
        /// </summary>
        public int SelectPinpointIndex(int frame_pinpoint)
        {
            if (valid == true)
            {
                if (frame_pinpoint >= 1 && frame_pinpoint <= m_frame.pinpoints.Count)
                {
                    pinpoint = frame_pinpoint;
                    return 0;
                }
                else
                    return 2;
            }
            else return 1;

        }

        public CLAPoint2D[] GetDrawings()
        {
            if (valid == true)
                return m_frame.drawing.ToArray();
            else
                return null;
        }

        /// <summary>
        /// Gives null when invalid, or when pinpoint is 0 or beyond the frame's list, as after
        /// SelectFrame alone.
        /// </summary>
        public CLAPoint2D GetPinpoint()
        {
            if (valid == true)
                if (pinpoint >= 1 && pinpoint <= m_frame.pinpoints.Count)
                    return m_frame.pinpoints[pinpoint - 1];
            return null;
        }

        public CLASystemFrame (SerializationInfo info, StreamingContext ctxt)
        {
            name = (String)info.GetValue("frame_name", typeof(string));
            pinpoint = (int)info.GetValue("frame_pinpoint", typeof(int));
        }


        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("frame_name", name);
            info.AddValue("frame_pinpoint", pinpoint);
        }
    }
}
