/*
 * CLASettings holds default plot ranges, dB scales, caption counts, map sizes and two options, all
 * set in its constructor. FileSerializer<T> writes any ISerializable class to a file and reads it
 * back with BinaryFormatter.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;

namespace LiAr
{
    #region CLASSES

    #region CLASettings

    /// <summary>
    /// All fields are public and mutable. Every default min/max pair has min below max, e.g. X from
    /// -5 to 60.
    /// </summary>
    public class CLASettings
    {
        public float __XMIN__;
        public float __XMAX__;
        public float __YMIN__;
        public float __YMAX__;
        public float __ZMIN__;
        public float __ZMAX__;
        public float __dBMIN__;
        public float __dBMAX__;
        // plan_level_2d_maps colours:
        public float __dBMIN_plan_;
        public float __dBMAX_plan_;
        public int __XCAPT__;
        public int __YCAPT__;
        public int __dBCAPT__;
        public Size[] __MAPSIZE__;

        // app utilities:
        public bool bAimingLines;

        // dsp params
        public int index_split_freq;

        public CLASettings()
        {
            #region WORKS IF FILE IS RESET

            __XMIN__ = -5.0f;
            __XMAX__ = 60.0f;
            __YMIN__ = -20.0f;
            __YMAX__ = 20.0f;
            __ZMIN__ = 0.0f;
            __ZMAX__ = 20.0f;
            __dBMIN__ = 80.0f;
            __dBMAX__ = 140.0f;
            __dBMIN_plan_ = 80.0f;
            __dBMAX_plan_ = 140.0f;

            __XCAPT__ = 11;
            __YCAPT__ = 11;
            __dBCAPT__ = 11;

            // Size is a struct, so the new array holds three 0x0 sizes whose fields can be set in
            // place. The three defaults keep a 4:3 ratio.
            __MAPSIZE__ = new Size[3];
            __MAPSIZE__[0].Width = 100;
            __MAPSIZE__[0].Height = 75;
            __MAPSIZE__[1].Width = 200;
            __MAPSIZE__[1].Height = 150;
            __MAPSIZE__[2].Width = 300;
            __MAPSIZE__[2].Height = 225;

            bAimingLines = true;

            index_split_freq = 16;

            #endregion
        }
    }

    #endregion

    #region FileSerializer

    public static class FileSerializer<T> where T : class, ISerializable
    {
        public static void Serialize(string filename, T objectToSerialize)
        {
            // FileMode.Create overwrites an existing file. The finally block closes the stream
            // even when serialization throws.
            Stream stream = File.Open(filename, FileMode.Create);
            try
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.Serialize(stream, objectToSerialize);
            }
            finally { stream.Close(); }
        }

        /// <summary>
        /// FileMode.Open throws if the file is absent. The cast throws if the stored object is not
        /// a T.
        /// </summary>
        public static T DeSerialize(string filename)
        {
            T objectToSerialize;
            Stream stream = File.Open(filename, FileMode.Open);
            try
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                objectToSerialize = (T)bFormatter.Deserialize(stream);
            }
            finally { stream.Close(); }
            return objectToSerialize;
        }
    }

    #endregion

    #endregion
}
