namespace LiAr
{
    /// <summary>
    /// Filter type of each position of the global EQ's type list (FrmProperties.items_type), as a
    /// Filter.FilterType code. The default bands (CLAGlobalEQ) use the positions in order: a
    /// high-pass at 20 Hz that leaves the audio band alone, a low shelf, a parametric, a high shelf
    /// and a low-pass at 20 kHz.
    /// </summary>
    public enum FILTERTYPE
    {
        FILTERTYPE_BYPASS = (int)Filter.FilterType.hpf,
        FILTERTYPE_PEAKING = (int)Filter.FilterType.lsh,
        FILTERTYPE_PEAKING_MINUS = (int)Filter.FilterType.peq,
        FILTERTYPE_SHELVING = (int)Filter.FilterType.hsh,
        FILTERTYPE_OFF = (int)Filter.FilterType.lpf
    }

    /// <summary>
    /// Source types of the models. A source's sourcetype must be below SOURCETYPE_NUMBER.
    /// </summary>
    public enum SOURCETYPE
    {
        SOURCETYPE_NUMBER = 16
    }

    /// <summary>
    /// Box type properties.
    /// </summary>
    public class CLASystemBoxType
    {
        /// <summary>
        /// Codes a box type lists in its splaytypes besides BOX_SPLAYTYPE. ALT_DATA_IIR marks a
        /// box with a DSP on the network; the splay lists ignore it.
        /// </summary>
        public enum SPL_TYPE
        {
            ALT_DATA_IIR = 4
        }
    }
}
