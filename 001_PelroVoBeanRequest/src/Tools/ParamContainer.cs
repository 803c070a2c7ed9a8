using System.Collections.Generic;

namespace ObteniaClient.Tools
{
    /// <summary>
    /// Named values that are written as one JSON object with exactly these keys.
    /// </summary>
    public class ParamContainer : Dictionary<string, object>
    {
        public static ParamContainer NewInstance(string key, object value)
        {
            return new ParamContainer().AddItem(key, value);
        }

        public ParamContainer AddItem(string key, object value)
        {
            this[key] = value;
            return this;
        }
    }
}
