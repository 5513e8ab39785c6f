/*
 * A DxfEntity with the fixed entity name "TEXT" that keeps the given string in mText.
 */
using System;
using System.Collections.Generic;
using BeaverDll.Common;

namespace Beaver.Common.Exports
{
    ///////****************** DXF entity class Text *****************
    class DxfEntity_Text : DxfEntity
    {
        internal string mText;

        public DxfEntity_Text(string text)
            : base("TEXT")
        {
            mText = text;
        }
    }
}
