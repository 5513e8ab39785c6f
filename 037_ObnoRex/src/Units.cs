/*
 * Unit kinds an attribute can carry, mostly used for display suffixes.
 */
using System;

namespace ObnoRex
{
    [Serializable]
    public enum Units { volume = 1, length = 2, area = 3, piece = 4, text = 5 }
}
