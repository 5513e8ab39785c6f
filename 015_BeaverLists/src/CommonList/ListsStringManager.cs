/*
 * Looks up display strings by key in the BeaverLists.BabylonStrings resources of this class's
 * assembly, and falls back to the key itself when no non-empty text is found. The range methods
 * and message box overloads send each key through FindStringByKey, and the message boxes also map
 * integer codes to WinForms buttons and icons. Public methods catch exceptions, pass them to
 * ListError.AddErrorToList and return a fallback value.
 */
using System;
using System.Resources;
using System.Collections.Specialized;
using BeaverDll.Common;
using System.Windows.Forms;

namespace BeaverLists.CommonList
{
	public class ListsStringManager
	{
		private ResourceManager mResMan;

		public ListsStringManager()
		{
			mResMan = new ResourceManager("BeaverLists.BabylonStrings", this.GetType().Assembly);
		}

		public string FindStringByKey(string key){
			try{
				string strTemp = mResMan.GetString(key);
				// An empty resource value counts as missing, so a key with no usable entry comes
				// back unchanged. On an exception, the lookup returns an empty string.
				if(strTemp != null && strTemp.Length > 0)
				{
					return strTemp;
				}
				else
				{
					return key;
				}
			}
			catch(Exception e){
				ListError.AddErrorToList(e);
				return "";
			}
		}

		public BeaverDll.Common.stringCollection GetRangeByKeys(string[] keys){
			stringCollection rangeStr = new stringCollection();
			try{
				// If keys is null the foreach throws, and the empty collection built so far is
				// returned.
				foreach(string tKey in keys){
					((StringCollection)rangeStr).Add(FindStringByKey(tKey));
				}
				return rangeStr;
			}
			catch(Exception e){
				ListError.AddErrorToList(e);
				return rangeStr;
			}
		}

		public BeaverDll.Common.stringCollection GetRangeByKeys(BeaverDll.Common.stringCollection keys){
			BeaverDll.Common.stringCollection rangeStr = new BeaverDll.Common.stringCollection();
			try{
				foreach(string tKey in (StringCollection)keys){
					((StringCollection)rangeStr).Add(FindStringByKey(tKey));
				}
				return rangeStr;
			}
			catch(Exception e){
				ListError.AddErrorToList(e);
				return rangeStr;
			}
		}

		/// <summary>
		/// Returns the text unchanged; no lookup happens here.
		/// </summary>
		public string ToBaby(string text){
			try
			{return text;}
			catch(Exception e)
			{
					ListError.AddErrorToList(e);
					return "";
			}

		}

		public DialogResult ShowMessageBox(string[] messageKeys,string titleKey,int buttonType,int iconType){
			try{
				MessageBoxButtons mbButton = GetMessageBoxButtonByNum(buttonType);
				MessageBoxIcon mbIcon = GetMessageBoxIconByNum(iconType);
	
				string strMessage = "";
				foreach(string strKey in messageKeys){
					// Each piece gets a leading space, so keys resolving to "Saved" and "OK" give
					// " Saved OK".
					strMessage +=  " " + FindStringByKey(strKey);
				}
				return MessageBox.Show(strMessage,
					FindStringByKey(titleKey),
					mbButton,mbIcon);
			}
			catch(Exception e){
				ListError.AddErrorToList(e);
				return DialogResult.Ignore;
			}
		}

		public System.Windows.Forms.DialogResult ShowMessageBox(string messageKey,string AdditionalInfoNoBabylon,
			string messageKey2,string titleKey,int buttonType,int iconType){
			try{
			MessageBoxButtons mbButton = GetMessageBoxButtonByNum(buttonType);
			MessageBoxIcon mbIcon = GetMessageBoxIconByNum(iconType);
			string strMessage = FindStringByKey(messageKey);
			// The free text is appended without lookup; a null value throws, and the catch returns
			// Abort.
			if(AdditionalInfoNoBabylon.Length>0){strMessage +=  ", " + AdditionalInfoNoBabylon;}
			string strMessage2 = FindStringByKey(messageKey2);
			// The second key is appended only when its lookup yields text other than the key, so
			// an unknown second key adds nothing.
			if(strMessage2 != messageKey2){strMessage +=  ", " + strMessage2;}
			return MessageBox.Show(strMessage,
				FindStringByKey(titleKey),
				mbButton,mbIcon);
			}
			catch(Exception e){
				ListError.AddErrorToList(e.Message);
				return System.Windows.Forms.DialogResult.Abort;
			}
		}

		public DialogResult ShowMessageBox(string messageKey,string titleKey,int buttonType,int iconType){
			try{
				// Reusing the array overload means this message also starts with a space.
				return ShowMessageBox(new string[]{messageKey},titleKey,buttonType,iconType);
			}
			catch(Exception e){
				ListError.AddErrorToList(e.Message);
				return System.Windows.Forms.DialogResult.Abort;
			}
		}

		private MessageBoxButtons GetMessageBoxButtonByNum(int num){
			try{
				// Codes 1, 3, 4, 5 and 6 pick button sets; 2 and any other value give OK alone.
				switch (num){
					case 1:
						return MessageBoxButtons.AbortRetryIgnore;
					case 3:
						return MessageBoxButtons.OKCancel;
					case 4:
						return MessageBoxButtons.RetryCancel;
					case 5:
						return MessageBoxButtons.YesNo;
					case 6:
						return MessageBoxButtons.YesNoCancel;
					default:
						return MessageBoxButtons.OK;			
				}
			}
			catch(Exception e){
				ListError.AddErrorToList(e.Message);
				return MessageBoxButtons.OK;
			}
		}

		private MessageBoxIcon GetMessageBoxIconByNum(int num){
			try{
				// Several codes share an icon: 1 and 5 give Asterisk, 2, 4 and 8 give Hand, 3 and
				// 9 give Exclamation. Code 6 and unlisted codes give None; the default label's
				// position does not stop cases 7 to 9 matching.
				switch(num){
					case 1:
						return MessageBoxIcon.Asterisk;
					case 2:
						return MessageBoxIcon.Hand;
					case 3:
						return MessageBoxIcon.Exclamation;
					case 4:
						return MessageBoxIcon.Hand;
					case 5:
						return MessageBoxIcon.Asterisk;
					default:
						return MessageBoxIcon.None;
					case 7:
						return MessageBoxIcon.Question;
					case 8:
						return MessageBoxIcon.Hand;
					case 9:
						return MessageBoxIcon.Exclamation;
				}
			}
			catch(Exception e){
				ListError.AddErrorToList(e.Message);
				return MessageBoxIcon.None;
			}
		}
	}
}
