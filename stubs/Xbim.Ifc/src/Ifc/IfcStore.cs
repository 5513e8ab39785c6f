// Stand-in for Xbim.Ifc's IfcStore: an in-memory IFC model whose SaveAs writes a STEP (.ifc) file
// of all entities created in it.
using System;
using System.IO;
using Xbim.Common;
using Xbim.Common.Step21;
using Xbim.IO;

namespace Xbim.Ifc
{
    public class IfcStore : IModel, IDisposable
    {
        private readonly XbimEditorCredentials mCredentials;
        private readonly XbimSchemaVersion mSchema;
        private readonly EntityCollection mInstances;

        private IfcStore(XbimEditorCredentials credentials, XbimSchemaVersion schema)
        {
            mCredentials = credentials;
            mSchema = schema;
            mInstances = new EntityCollection(this);
        }

        /// <summary>
        /// storageType is ignored here; Xbim keeps an EsentDatabase model on disk.
        /// </summary>
        public static IfcStore Create(XbimEditorCredentials credentials, XbimSchemaVersion ifcVersion, XbimStoreType storageType)
        {
            return new IfcStore(credentials, ifcVersion);
        }

        public IEntityCollection Instances
        {
            get { return mInstances; }
        }

        public ITransaction BeginTransaction(string name = null)
        {
            return new Transaction();
        }

        /// <summary>
        /// Always writes STEP, whatever the extension, which Xbim's SaveAs uses to choose the
        /// format.
        /// </summary>
        public void SaveAs(string fileName)
        {
            string schema = mSchema == XbimSchemaVersion.Ifc2X3 ? "IFC2X3" : "IFC4";
            string author = mCredentials == null ? "" : (mCredentials.EditorsGivenName + " " + mCredentials.EditorsFamilyName).Trim();
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                Part21Writer.Write(sw, mInstances, schema, Path.GetFileName(fileName), author,
                    mCredentials?.EditorsOrganisationName ?? "", mCredentials?.ApplicationFullName ?? "");
            }
        }

        public void Dispose()
        {
        }

        private class Transaction : ITransaction
        {
            public void Commit()
            {
            }

            public void Dispose()
            {
            }
        }
    }
}
