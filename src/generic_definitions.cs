/*
 * Shared enumerations, delegates and small structs used across the program. They cover application
 * and module states, group and view identifiers, splay and frame choices, device command opcodes
 * and filter settings.
 */
using System;

namespace LiAr
{
    public enum APPLICATION_STATUS
    {
        NO_PROJECT = 0,
        PROJECT_LOADED = 1,
        WORK_SAVED = 2,
        WORK_CHANGED = 3,
        SIMULATION_RUN = 4,
        SIMULATION_STOP = 5
    };

    /// <summary>
    /// The values are spread apart (-1, 0, 50, 500, 1000, 5000), and NO_GROUP_ID is negative, so
    /// code that casts these to int must allow -1.
    /// </summary>
    public enum GROUP_ID
    {
        NO_GROUP_ID = -1,
        LINEARRAY_GROUP_ID = 0,
        AUDIENCE_GROUP_ID = 50,
        EXTRAPOINT_GROUP_ID = 500,
        MECHANICAL_GROUP_ID = 1000,
        MARKS_GROUP_ID = 5000
    };
    public delegate void BlockMouseMove(object sender, EventArgs e);
    public delegate void ElementMouseMove(object sender, EventArgs e);

    public enum AUTOSPLAY
    {
        CABINETS = 0,
        SOURCES = 1,
        DIGITAL = 2,
        CABINETS_SOURCES = 3
    }

    public enum BOX_SPLAYTYPE
    {
        CABINETS = 0,
        SOURCES = 1,
        DIGITAL = 2
    }

    /// <summary>
    /// Send and receive opcodes share one enum, and a send code and a receive code can have the
    /// same number. For example, OPCODE_SND_GETFILTER and OPCODE_RCV_GETFILTER are both 0x04.
    /// </summary>
    public enum COMMRTN
    {
        OPCODE_RCV_ACK					= 0,
        OPCODE_RCV_IDENTIFYLOUDSPEAKER	= 0x01,
        OPCODE_RCV_CHECKLOUDSPEAKER		= 0x02,
        /// <summary>
        /// This code and the other receive codes set to 0x00 equal OPCODE_RCV_ACK. A cast from 0
        /// therefore names just one of them, and a switch cannot give them separate case labels.
        /// </summary>
        OPCODE_RCV_SETFILTER			= 0x00,
        OPCODE_RCV_GETFILTER			= 0x04,
        OPCODE_RCV_MUTEON				= 0x00,
        OPCODE_RCV_MUTEOFF				= 0x00,
        OPCODE_RCV_PRESETGAIN			= 0x00,
        OPCODE_RCV_SOURCEANGLE			= 0x00,
        OPCODE_RCV_WRITE_GLOBALEQ       = 0x00,
        OPCODE_RCV_READ_GLOBALEQ        = 0x0A,
        OPCODE_RCV_RESET				= 0x0F,

        OPCODE_SND_IDENTIFYLOUDSPEAKER	= 0x01,
        OPCODE_SND_CHECKLOUDSPEAKER		= 0x02,
        OPCODE_SND_SETFILTER			= 0x03,
        OPCODE_SND_GETFILTER			= 0x04,
        OPCODE_SND_MUTEON				= 0x05,
        OPCODE_SND_MUTEOFF				= 0x06,
        OPCODE_SND_PRESETGAIN			= 0x07,
        OPCODE_SND_SOURCEANGLE			= 0x08,
        OPCODE_SND_WRITE_GLOBALEQ       = 0x09,
        OPCODE_SND_READ_GLOBALEQ        = 0x0A,
        OPCODE_SND_RESET				= 0x0F
    };

    public struct FilterInfo
    {
        public bool enable;
        public int  type;
        public float freq;
        public float gain;
        public float Q;
    }


    public enum FILTER
    {
        /// <summary>
        /// Only LOWPASS is numbered explicitly; the others follow as 1 to 4.
        /// </summary>
        LOWPASS = 0     /**< @brief Low-pass filter */,
        HIGHPASS        /**< @brief High-pass filter */,
        SHELV_LP        /**< @brief Low-frequency shelf filter */,
        SHELV_HP        /**< @brief High-frequency shelf filter */,
        PARAMETRIC      /**< @brief Parameteric filter */
    };

    public enum FRAMETYPE
    {
        FRAMETYPE_NULL    = 0,
        FRAMETYPE_FLOWN   = 1,
        FRAMETYPE_STACKED = 2
    };

    public enum MANUALSPLAY
    {
        /// <summary>
        /// Numbering starts at 1, so a default MANUALSPLAY value of 0 matches no member.
        /// </summary>
        SYMMETRIC = 1,
        ASYMMETRIC = 2
    };

    public enum MAP_RESOLUTION
    {
        LOW = 0,
        MIDDLE = 1,
        HIGH = 2
    };

    public enum MODULE_STATUS
    {
        STATUS_OK = 0,
        STATUS_DLL_LOAD_ERR = 1,
        STATUS_PROCADDR_LOAD_ERR = 2,
        STATUS_DLL_UNLOAD_ERR = 3
    };

    public enum PLAN_VIEW_ID
    {
        NO_ID = -1,
        LINEARRAY_BASE_ID = 0,
        AUDIENCE_BASE_ID = 1000
    };

    public enum SPLTYPE
    {
        SPLTYPE_RMS     = 0,
        SPLTYPE_PROGRAM,
        SPLTYPE_PEAK
    };
}
