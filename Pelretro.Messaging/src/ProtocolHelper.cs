using System;

namespace Pelretro.Messaging.ProtocolHelper
{
    /// <summary>
    /// One key and its value that identify a protocol block.
    /// </summary>
    [Serializable]
    public class ProtKeyItem
    {
        public int Key { get; set; }
        public string Value { get; set; }

        public ProtKeyItem(int key, string value)
        {
            Key = key;
            Value = value;
        }
    }

    /// <summary>
    /// Known block keys; the protocol writes their names in place of the numbers.
    /// </summary>
    public enum ElementKeys
    {
        OrderBarcodes = 310,
        Stack = 500,
        StackPosition = 510,
        InternalKey = 700,
        ScannerId = 900,
    }
}
