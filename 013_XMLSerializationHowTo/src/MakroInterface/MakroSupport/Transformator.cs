using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Xsl;
using BeaverDll.Common;

namespace MakroInterface.MakroSupport
{
	/// <summary>
	/// Converts macro documents of other NOI versions with the XSLT steps entered in
	/// MakroXSLTInputDlg; the steps are kept in Transformator.xml in the macro folder.
	/// </summary>
	public class Transformator
	{
		public List<XsltTransformation> Transformations = new List<XsltTransformation>();

		public static string FilePath
		{
			get { return Globals.mProgramPath + @"..\Makro\Transformator.xml"; }
		}

		/// <summary>
		/// Reads the stored steps; without a readable file there are none.
		/// </summary>
		public static Transformator DeserializeObjekt()
		{
			try
			{
				if (File.Exists(FilePath))
					using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
						return (Transformator)new XmlSerializer(typeof(Transformator)).Deserialize(fs);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return new Transformator();
		}

		public void SerializeObjekt()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			using (FileStream fs = new FileStream(FilePath, FileMode.Create))
				new XmlSerializer(typeof(Transformator)).Serialize(fs, this);
		}

		/// <summary>
		/// Converts the file at path in place, step by step from fromVersion to toVersion. False when
		/// no chain of steps leads there; the file is then left as it was.
		/// </summary>
		public bool Transformat(int fromVersion, int toVersion, string path)
		{
			List<XsltTransformation> chain = new List<XsltTransformation>();
			int version = fromVersion;
			while (version != toVersion)
			{
				XsltTransformation step = Transformations.Find(t => t.FromVersion == version && !chain.Contains(t));
				if (step == null)
					return false;
				chain.Add(step);
				version = step.ToVersion;
			}
			foreach (XsltTransformation step in chain)
			{
				XslCompiledTransform xslt = new XslCompiledTransform();
				xslt.Load(step.XsltPath);
				string tmp = path + ".tmp";
				xslt.Transform(path, tmp);
				File.Copy(tmp, path, true);
				File.Delete(tmp);
			}
			return true;
		}
	}
}
