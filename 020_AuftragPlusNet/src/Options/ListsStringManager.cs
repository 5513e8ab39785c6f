/*
 * Looks up texts by key in an embedded resource set. A missing or empty text yields the key
 * itself, and a lookup error yields an empty string.
 */
using System.Resources;
using System.Reflection;
using BeaverDll.Common;

namespace AuftragPlusNet.Options
{
	public class ListsStringManager
	{
		private System.Resources.ResourceManager	mResMan;
		
		public ListsStringManager()
		{
			mResMan = new ResourceManager( "AuftragPlusNet.Options.Babylon", this.GetType().Assembly );
		}
		
		public string FindStringByKey( string key )
		{
			try
			{
				string strg = mResMan.GetString( key );
				if( strg != null && 0 < strg.Length ) return strg;
				
				return key;
			}
			catch
			{
				return "";
			}
		}
		
		public stringCollection GetRangeByKeys( string[] keys )
		{
			stringCollection strgs = new stringCollection();

			try
			{
				foreach( string val in keys )
				{
					// Each key adds one entry in key order, and a null keys array yields an empty
					// collection.
					strgs.Add( FindStringByKey( val ));
				}
				return strgs;
			}
			catch
			{
				return strgs;
			}
		}

		public string ToBaby( string text )
		{
			try
			{
				return text;
			}
			catch
			{
				return "";
			}
		}
	}
}
