/*
 * Holds equalizer settings as table indices rather than values: each CLAFilter stores an on/off
 * flag plus positions into the type, frequency, gain and Q tables on
 * Program.mainform.frmProperties, and its Get methods look the real value up on every call.
 * CLAGlobalEQ owns a list of five filters. Both types persist through ISerializable by named keys,
 * so each key string in GetObjectData must match the one read back in the deserialization
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LiAr
{
  [Serializable]
  public class CLAFilter : ISerializable
  {
    public bool enable;
    public int idx_type, idx_freq, idx_gain, idx_Q;
    private int count;

    public CLAFilter(int _count)
    {
      enable = false;
      idx_type = 0;
      // These are defaults for every filter; CLAGlobalEQ then overrides the type and frequency,
      // and the gain for filters 1 to 3.
      idx_freq = 8;
      idx_gain = 35;
      idx_Q = 13;
      count = _count;
    }


    /// <summary>
    /// Only the keys written by GetObjectData are read, and count is not one of them, so it stays 0
    /// after deserialization.
    /// </summary>
    public CLAFilter(SerializationInfo info, StreamingContext ctxt)
    {
      enable = (Boolean)info.GetValue("enable", typeof(Boolean));
      idx_type = (int)info.GetValue("idx_type", typeof(int));
      idx_freq = (int)info.GetValue("idx_freq", typeof(int));
      idx_gain = (int)info.GetValue("idx_gain", typeof(int));
      idx_Q = (int)info.GetValue("idx_Q", typeof(int));
    }

    public float GetGainValue()
    {
      // The index is not range-checked here, so it must lie within items_gain.
      return Program.mainform.frmProperties.items_gain[idx_gain];
    }

    public float GetQValue()
    {
      return Program.mainform.frmProperties.items_Q[idx_Q];
    }

    public float GetFreqValue()
    {
      return Program.mainform.frmProperties.items_freq[idx_freq];
    }

    public int GetTypeValue()
    {
      return Program.mainform.frmProperties.items_type[idx_type];
    }

    ~CLAFilter()
    {
    }

    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      info.AddValue("enable", enable);
      info.AddValue("idx_type", idx_type);
      info.AddValue("idx_freq", idx_freq);
      info.AddValue("idx_gain", idx_gain);
      info.AddValue("idx_Q", idx_Q);
    }
  }

  [Serializable]
  public class CLAGlobalEQ:ISerializable
  {
    public List<CLAFilter> filter;

    public CLAGlobalEQ()
    {
      filter = new List<CLAFilter>();
      for (int i = 0; i < 5; i++)
      {
        filter.Add(new CLAFilter(i));
      }

      // Each filter's type index equals its position, and the frequency indices climb 0, 14, 34,
      // 54, 60. Filters 0 and 4 keep the constructor's gain 35, while filters 1 to 3 get gain 18.
      filter[0].enable = false;
      filter[0].idx_type = 0;
      filter[0].idx_freq = 0;

      filter[1].enable = false;
      filter[1].idx_type = 1;
      filter[1].idx_freq = 14;
      filter[1].idx_gain = 18;

      filter[2].enable = false;
      filter[2].idx_type = 2;
      filter[2].idx_freq = 34;
      filter[2].idx_gain = 18;
      filter[2].idx_Q = 13;

      filter[3].enable = false;
      filter[3].idx_type = 3;
      filter[3].idx_freq = 54;
      filter[3].idx_gain = 18;

      filter[4].enable = false;
      filter[4].idx_type = 4;
      filter[4].idx_freq = 60;
    }

    public CLAGlobalEQ(SerializationInfo info, StreamingContext ctxt)
    {
      // The whole list comes back, with each CLAFilter rebuilt through its own serialization
      // constructor.
      filter = (List<CLAFilter>)info.GetValue("filter", typeof(List<CLAFilter>));
    }

    ~CLAGlobalEQ()
    {
    }

    public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      info.AddValue("filter", filter);
    }
  }
}
