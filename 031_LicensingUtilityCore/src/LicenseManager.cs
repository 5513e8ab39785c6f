/*
 * Keeps a local license store. It reads encrypted, zipped license containers from files or byte
 * arrays, merges them into the container held by the base class, and writes the merged container
 * back through a LicenseFileWriter. Init checks a master key, creates the instance with a file
 * watcher, and merges the initial file. AttachActivation, SwapLicenseIn and both transfer methods
 * follow one order: get the writer, then extract, combine or create containers, and finish with
 * WriteLicenseFile, which saves the whole container and records a checksum and processed container
 * ids in the registry. The query methods read licenses, products and features by key from the base
 * container. A static hardware fingerprint, computed once and cleared on dispose, is shared by
 * every instance.
 */
using Dradeno.Core.Extension;
using Dradeno.Core.Extension.NetFx;
using Dradeno.Core.Extension.NetFx.Collections;
using Dradeno.Core.Extension.NetFx.Collections.Generic;
using Dradeno.Core.Extension.Utils;
using Dradeno.Cryptography;
using Dradeno.Cryptography.Extension;
using Dradeno.Cryptography.Extension.NetFx.IO;
using Dradeno.Cryptography.Extension.Security;
using Dradeno.Data.Entity.LicensingUtility;
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Dradeno.Data.Entity.LicensingUtility.EventArg;
using Dradeno.Data.Entity.LicensingUtility.Extension.Enums;
using Dradeno.Data.Entity.LicensingUtility.Extension.Temporary;
using Dradeno.Data.Entity.LicensingUtility.Temporary;
using Dradeno.Data.Entity.LicensingUtility.Utils.Json.Converters;
using Dradeno.Logging;
using Dradeno.Logging.Interfaces;
using LicensingUtility.Core.Interfaces;
using LicensingUtility.Core.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;

namespace LicensingUtility.Core
{
   // Main class which incorporates the full licensing functionality.
   [DebuggerStepThrough]
   internal sealed class LicenseManager : Dradeno.Data.Entity.LicensingUtility.Interfaces.Environmentor, ILicenseManager, IDisposable
   {
      /// <summary>
      /// The public add and remove forward to the private backing event, so subscribers are
      /// attached to FeatureStateChangedImpl, which RaiseFeatureStateChanged invokes when the base
      /// class reports a feature change.
      /// </summary>
      public event EventHandler<FeatureStateChangedEventArgs> FeatureStateChanged
      {
         add { this.FeatureStateChangedImpl += value; }
         remove { this.FeatureStateChangedImpl -= value; }
      }

      /// <summary>
      /// Forwards subscriptions to LicenseStateChangedImpl, which RaiseLicenseStateChanged invokes.
      /// </summary>
      public event EventHandler<LicenseStateChangedEventArgs> LicenseStateChanged
      {
         add { this.LicenseStateChangedImpl += value; }
         remove { this.LicenseStateChangedImpl -= value; }
      }

      /// <summary>
      /// Forwards subscriptions to ProductStateChangedImpl, which RaiseProductStateChanged invokes.
      /// </summary>
      public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged
      {
         add { this.ProductStateChangedImpl += value; }
         remove { this.ProductStateChangedImpl -= value; }
      }

      /// <summary>
      /// Each backing event starts with an empty handler that no outside code can remove, so the
      /// delegate stays non-null after subscribers detach; the Raise methods still guard with ?.
      /// before invoking.
      /// </summary>
      private event EventHandler<FeatureStateChangedEventArgs> FeatureStateChangedImpl = (e, t) => { };
      private event EventHandler<LicenseStateChangedEventArgs> LicenseStateChangedImpl = (e, t) => { };

      private event EventHandler<ProductStateChangedEventArgs> ProductStateChangedImpl = (e, t) => { };

      /// <summary>
      /// Method to check if a given fingerprint has current hardware.
      /// </summary>
      internal override LicensingStateCode IsHardwareValid(Fingerprint fingerprint)
      {
         // A null fingerprint is rejected before any hardware is read, so no device extraction
         // happens for it.
         if (fingerprint == null)
         {
            return LicensingStateCode.NullParameter;
         }

         // The local fingerprint is built lazily and cached in a static field shared by all
         // instances. If extraction fails, the cache stays null and the next call tries again.
         // Dispose resets it, so the next check reads the hardware afresh.
         if (LicenseManager.localFingerprint == null)
         {
            List<Device> devices = new List<Device>();
            if (!HardwareUtil.ExtractDevices(ref devices))
            {
               return LicensingStateCode.CalculateFingerprintFailed;
            }

            // Product and license keys are left null because only the device list takes part in
            // the hardware comparison below.
            LicenseManager.localFingerprint = new Fingerprint(null, null, devices);
         }

         // Compares the devices of the cached local fingerprint with those of the given one. Any
         // mismatch reports that the license belongs to other hardware.
         if (!Dradeno.Data.Entity.LicensingUtility.Extension.Temporary.FingerprintExtension.IsHardwareEqual(
            LicenseManager.localFingerprint, fingerprint, false))
         {
            return LicensingStateCode.LicenseBelongsToOtherHardware;
         }

         return LicensingStateCode.Valid;
      }

      /// <summary>
      /// Called by the base class when an entity's state changes; the entity itself is passed as
      /// sender to the subscribers.
      /// </summary>
      protected internal override void RaiseFeatureStateChanged(
         Feature sender, FeatureStateChangedEventArgs e)
      {
         FeatureStateChangedImpl?.Invoke(sender, e);
      }

      protected internal override void RaiseLicenseStateChanged(
         License sender, LicenseStateChangedEventArgs e)
      {
         LicenseStateChangedImpl?.Invoke(sender, e);
      }

      protected internal override void RaiseProductStateChanged(
         Product sender, ProductStateChangedEventArgs e)
      {
         ProductStateChangedImpl?.Invoke(sender, e);
      }

      /// <summary>
      /// Hands the base class the watcher created in the constructor or in
      /// AttachActivation(string); it is null when no path was watched or after Dispose.
      /// </summary>
      protected override Dradeno.Data.Entity.LicensingUtility.Interfaces.IO.ILicenseFileWatcher GetLicenseFileWatcher()
      {
         return this.licenseFileWatcher;
      }

      /// <summary>
      /// Method to attach an activation file to the local license store.
      /// </summary>
      public LicensingStateCode AttachActivation(byte[] activationData, string file)
      {
         // Order matters: the writer is obtained first, then the data is decoded, merged into the
         // base container, and only then saved. Every outcome is logged with its code.
         Log.Debug("AttachActivation(byte[]...) called.");

         // The writer is created before anything is parsed or merged, so a failure here leaves the
         // store untouched. The using declaration disposes it when the method returns, after
         // WriteLicenseFile has saved through it.
         using var licenseFileWriter = this.CreateLicenseFileWriter(out var success, out var code);
         if (!success)
         {
            Log.Info($"{nameof(AttachActivation)}(byte[]...) results in {code}.");
            return code;
         }

         // The file name is passed along so that extraction can compare its extension with the
         // extension of the decoded container's file type.
         if ((code = this.ExtractLicenseContainer(activationData, file, out var attachee)) != LicensingStateCode.Valid)
         {
            Log.Info($"{nameof(AttachActivation)}(byte[]...) results in {code}.");
            return code;
         }

         try
         {
            // The decoded container is merged into the base container. A non-valid code returns
            // without writing the license file.
            if ((code = this.CombineLicenseContainer(attachee, file, base.LicenseContainer)) != LicensingStateCode.Valid)
            {
               Log.Info($"{nameof(AttachActivation)}(byte[]...) results in {code}.");
               return code;
            }

            // The attached container's id is passed so that WriteLicenseFile records it in the
            // registry as already processed, but only after the save succeeds.
            code = this.WriteLicenseFile(licenseFileWriter, attachee.LicenseContainerId);
            Log.Info($"{nameof(AttachActivation)}(byte[]...) results in {code}.");
            return code;
         }
         catch (Exception ex)
         {
            // Any exception thrown while combining or writing is logged and reported as
            // ActivationFailed. Exceptions from writer creation or extraction occur outside this
            // try block.
            Log.Error(ex);
            code = LicensingStateCode.ActivationFailed;
            Log.Info($"{nameof(AttachActivation)}(byte[]...) results in {code}.");
            return code;
         }
      }

      public LicensingStateCode AttachActivation(string activationFile)
      {
         // For a null or empty path the extension check and watcher setup are skipped, and the
         // result of the file read decides the outcome.
         if (!string.IsNullOrEmpty(activationFile))
         {
            // The activation file must carry the extension of LicensingFileType.ActivationFile,
            // with a dot prepended for the comparison.
            if (!StringExtension.CheckFileExtension(activationFile, "." + LicensingFileTypeExtension.GetFileExtension(LicensingFileType.ActivationFile)))
            {
               Log.Info($"{nameof(AttachActivation)}(string...) results in {LicensingStateCode.WrongFileExtension}.");
               return LicensingStateCode.WrongFileExtension;
            }

            // Only when no watcher exists yet does the activation file become the watched file. It
            // also becomes LicenseFile if no license file path is set.
            if (this.licenseFileWatcher == null)
            {
               if (this.LicenseFile.IsNullOrEmpty())
               {
                  this.LicenseFile = activationFile.ToSecureString();
               }

               this.licenseFileWatcher = new LicenseFileWatcher(this);
               this.licenseFileWatcher.StartWatching(activationFile);
            }
         }

         // The whole file is read into memory. Empty or missing data returns NullParameter before
         // any decoding.
         var activationData = StringExtension.GetFileAsByteArray(activationFile);
         if (ByteExtension.IsNullOrEmpty(activationData))
         {
            Log.Info($"{nameof(AttachActivation)}(string...) results in {LicensingStateCode.NullParameter}.");
            return LicensingStateCode.NullParameter;
         }

         // The path is passed on so that the byte overload can check it against the decoded
         // container's file type.
         return this.AttachActivation(activationData, activationFile);
      }

      /// <summary>
      /// Returns false with a null name when the key is empty or no license with that key exists in
      /// the base container.
      /// </summary>
      public bool GetCustomerName(string licenseKey, out string customerName)
      {
         customerName = null;
         if (string.IsNullOrEmpty(licenseKey))
         {
            return false;
         }

         var license = base.LicenseContainer.GetLicense(licenseKey);
         if (license == null)
         {
            return false;
         }

         customerName = license.CustomerName;
         return true;
      }

      /// <summary>
      /// Returns null when the license or product is not found. ToDictionary throws if two features
      /// share the same number.
      /// </summary>
      public Dictionary<int, string> GetFeatures(string licenseKey, int productId)
      {
         var product = base.LicenseContainer.GetProduct(licenseKey, productId);
         if (product == null)
         {
            return null;
         }

         return product.Features.ToDictionary(t => t.Number, t => t.Name);
      }

      /// <summary>
      /// A feature that cannot be found is reported as NotAvailable rather than as an error code.
      /// </summary>
      public LicensingState GetFeatureState(string licenseKey, int productId, int featureId)
      {
         var feature = base.LicenseContainer.GetFeature(licenseKey, productId, featureId);
         if (feature == null)
         {
            return LicensingState.NotAvailable;
         }

         return feature.State;
      }

      /// <summary>
      /// Returns false and 0 for an empty key, an unknown license, or a license without a hardlock
      /// number.
      /// </summary>
      public bool GetHardlockNo(string licenseKey, out int hardlockNo)
      {
         hardlockNo = 0;
         if (string.IsNullOrEmpty(licenseKey))
         {
            return false;
         }

         var license = base.LicenseContainer.GetLicense(licenseKey);
         if (license == null || !license.HardlockNo.HasValue)
         {
            return false;
         }

         hardlockNo = license.HardlockNo.Value;
         return true;
      }

      /// <summary>
      /// Delegates directly to the base container.
      /// </summary>
      public List<string> GetLicenseKeys()
      {
         return base.LicenseContainer.GetLicenseKeys();
      }

      /// <summary>
      /// Delegates to the base container, which fills result and chooses the code; versionFeatureId
      /// is passed through unchanged.
      /// </summary>
      public LicensingStateCode GetProducts(string licenseKey, out Dictionary<int, string> result, int? versionFeatureId = null)
      {
         return base.LicenseContainer.GetProducts(licenseKey, out result, versionFeatureId);
      }

      /// <summary>
      /// An empty key gives NullParameter and an unknown key gives LicenseNotFound. Otherwise a
      /// status snapshot is built from the license.
      /// </summary>
      public LicensingStateCode GetStatusInfo(string licenseKey, out LicensingStatusInfo statusInfo)
      {
         statusInfo = null;
         if (string.IsNullOrEmpty(licenseKey))
         {
            return LicensingStateCode.NullParameter;
         }

         var license = base.LicenseContainer.GetLicense(licenseKey);
         if (license == null)
         {
            return LicensingStateCode.LicenseNotFound;
         }

         statusInfo = new LicensingStatusInfo(license);
         return LicensingStateCode.Valid;
      }

      /// <summary>
      /// The date returned is the expiration date of the feature's owning product, not a date
      /// stored on the feature. The method returns false when the feature has no product or that
      /// product has no expiration date.
      /// </summary>
      public bool HasFeatureExpirationDateUtc(string licenseKey, int productId, int featureId, out DateTime expirationDateUtc)
      {
         expirationDateUtc = default;
         if (licenseKey.IsNullOrEmpty())
         {
            return false;
         }

         var feature = base.LicenseContainer.GetFeature(licenseKey, productId, featureId);
         if (feature == null || feature.Product == null)
         {
            return false;
         }

         if (feature.Product.ExpirationDateUtc.HasValue)
         {
            expirationDateUtc = feature.Product.ExpirationDateUtc.Value;
            return true;
         }

         return false;
      }

      /// <summary>
      /// Returns false for an empty key, an unknown product, or a product without an expiration
      /// date; otherwise outputs that date.
      /// </summary>
      public bool HasProductExpirationDateUtc(string licenseKey, int productId, out DateTime expirationDateUtc)
      {
         expirationDateUtc = default;
         if (licenseKey.IsNullOrEmpty())
         {
            return false;
         }

         var product = base.LicenseContainer.GetProduct(licenseKey, productId);
         if (product == null)
         {
            return false;
         }

         if (product.ExpirationDateUtc.HasValue)
         {
            expirationDateUtc = product.ExpirationDateUtc.Value;
            return true;
         }

         return false;
      }

      /// <summary>
      /// Two sources are checked in turn: a received license's own TransferUntilUtc, then the
      /// licenses it has transferred out. If nothing matches, the output stays default and the
      /// method returns false.
      /// </summary>
      public bool HasTransferredUntilUtcDate(string licenseKey, int productId, out DateTime transferredUntilUtc)
      {
         transferredUntilUtc = default;
         if (licenseKey.IsNullOrEmpty())
         {
            return false;
         }

         var license = base.LicenseContainer.GetLicense(licenseKey);
         if (license == null)
         {
            return false;
         }

         if (license.TransferType == LicenseTransferType.Receiving)
         {
            // Returns true if the execution is > NULL and then transferUntilUtc is set with an actual "UTC" value.
            if (license.TransferUntilUtc.HasValue)
            {
               // A received license with a date but without the product returns false at once,
               // without looking at Transferreds. For example, with productId 5 and products {3,
               // 4}, the result is false even if a transferred license covers product 5.
               if (license.Products.FirstOrDefault(t => t.Number == productId) == null)
               {
                  return false;
               }

               transferredUntilUtc = license.TransferUntilUtc.Value;
               return true;
            }
         }

         // Only the first transferred license that contains the product is used. If that one has
         // no TransferUntilUtc, the result is false even when a later entry has a date.
         if (!license.Transferreds.IsNullOrEmpty())
         {
            var transferredLicense = license.Transferreds.FirstOrDefault(t =>
               t.Products.Any(e => e.Number == productId));
            if (transferredLicense != null)
            {
               if (transferredLicense.TransferUntilUtc.HasValue)
               {
                  transferredUntilUtc = transferredLicense.TransferUntilUtc.Value;
                  return true;
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Swapping a license in from bytes takes exactly the same path as attaching an activation:
      /// extract, combine, write.
      /// </summary>
      public LicensingStateCode SwapLicenseIn(byte[] licenseData, string file)
      {
         return this.AttachActivation(licenseData, file);
      }

      /// <summary>
      /// Unlike AttachActivation(string), this overload does no extension check and starts no
      /// watcher. The extension is still compared with the container's file type during extraction.
      /// </summary>
      public LicensingStateCode SwapLicenseIn(string licenseFile)
      {
         var licenseData = StringExtension.GetFileAsByteArray(licenseFile);
         if (ByteExtension.IsNullOrEmpty(licenseData))
         {
            return LicensingStateCode.NullParameter;
         }

         return this.SwapLicenseIn(licenseData, licenseFile);
      }

      /// <summary>
      /// Builds a container that returns a swapped-in license to its origin, writes it to
      /// targetFile, and then saves the updated local store. Every early exit logs its code.
      /// </summary>
      public LicensingStateCode TransferLicenseBack(string licenseKey, ref string targetFile)
      {
         LicensingStateCode code;
         // Both the key and the target path are required, and each missing value returns its own
         // code.
         if (string.IsNullOrEmpty(licenseKey))
         {
            code = LicensingStateCode.NullParameter;
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         if (string.IsNullOrEmpty(targetFile))
         {
            code = LicensingStateCode.EmptyLicenseKey;
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         // The writer is taken before the license is looked up, so a writer failure returns before
         // any state is touched; the using declaration disposes it when the method ends.
         using var licenseFileWriter = this.CreateLicenseFileWriter(out var success, out code);
         if (!success)
         {
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         // Only a license with a Parent, that is, one received through a swap-in, can be
         // transferred back. Any other license is reported as not found.
         var licenseToTransferBack = base.LicenseContainer.GetLicense(licenseKey);
         if (licenseToTransferBack == null || licenseToTransferBack.Parent == null)
         {
            code = LicensingStateCode.LicenseNotFound;
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         // LicenseContainer.CreateLicenseTransferBack creates the outgoing container from the
         // license and the base container. Any code other than Valid aborts before serialization.
         if ((code = LicenseContainer.CreateLicenseTransferBack(licenseToTransferBack,
            base.LicenseContainer, out var licenseContainer, out var transferredLicense)) != LicensingStateCode.Valid)
         {
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         // The outgoing container uses the same keys, password and salt as the license file, so
         // ExtractLicenseContainer on the receiving side can decode it.
         if (!ZipUtil.SerializeAndZipSecure(licenseContainer, out byte[] licenseContainerData, SecurityKey.JsonKeyLicensing,
            SecurityKey.ZipPasswordLicensing, SecurityKey.JsonSaltLicensing))
         {
            code = LicensingStateCode.SerializationFailed;
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         // The local in-memory state is changed before the target file is written. The license's
         // update flag is reset, and its parent applies, right away, the handling it would
         // otherwise run when the swapped-in timer elapses.
         licenseToTransferBack.ResetDoUpdateLicenseFile();
         licenseToTransferBack.Parent.DoAsWouldTheSwappedInTimerElapsed(licenseToTransferBack);

         // WriteTo reports success as a bool; a failed write returns WriteFileFailed.
         if (!licenseContainerData.WriteTo(targetFile))
         {
            code = LicensingStateCode.WriteFileFailed;
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         // The local store is saved only after the outgoing file was written successfully. The
         // result of this save becomes the method's result.
         if ((code = this.WriteLicenseFile(licenseFileWriter)) != LicensingStateCode.Valid)
         {
            Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
            return code;
         }

         Log.Info($"{nameof(TransferLicenseBack)}(string...) results in {code}.");
         return code;
      }

      /// <summary>
      /// Decodes the target machine's fingerprint, creates a container that hands the chosen
      /// products to that machine until transferUntilUtc, writes it to targetFile, and saves the
      /// local store.
      /// </summary>
      public LicensingStateCode TransferLicenseTo(string licenseKey, List<int> productNos, byte[] fingerprintData, DateTime transferUntilUtc, ref string targetFile)
      {
         // Logs the requested end time of the transfer before any input is checked.
         Log.Info($"-------> {transferUntilUtc} (utc) <-------");

         LicensingStateCode code;
         if (string.IsNullOrEmpty(targetFile))
         {
            code = LicensingStateCode.NullParameter;
            Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
            return code;
         }

         // Declared outside the try block so that the finally clause can dispose the created
         // container on every exit, including early returns.
         LicenseContainer transferredLicenseContainer = null;
         try
         {
            // The writer lives inside the try block, so it is disposed before the finally clause
            // disposes the transferred container.
            using var licenseFileWriter = this.CreateLicenseFileWriter(out var success, out code);
            if (!success)
            {
               Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
               return code;
            }

            // The fingerprint bytes are decoded with the license-file keys; DeviceDetailConverter
            // restores the device details. Undecodable data returns LicenseTransferDataCorrupt.
            if (!ZipUtil.UnzipAndDeserializeSecure(fingerprintData, out Fingerprint fingerprint, SecurityKey.JsonKeyLicensing,
               SecurityKey.ZipPasswordLicensing, SecurityKey.JsonSaltLicensing, new DeviceDetailConverter()))
            {
               code = LicensingStateCode.LicenseTransferDataCorrupt;
               Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
               return code;
            }

            var licenseToTransferTo = base.LicenseContainer.GetLicense(licenseKey);
            if (licenseToTransferTo == null)
            {
               code = LicensingStateCode.LicenseNotFound;
               Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
               return code;
            }

            // Creates the container for the target machine and outputs transferredLicense. Each
            // failure below removes transferredLicense from the local license's Transferreds,
            // undoing the local record of this transfer.
            if ((code = LicenseContainer.CreateLicenseTransferTo(fingerprint, licenseToTransferTo, transferUntilUtc,
               productNos, base.LicenseContainer, out transferredLicenseContainer, out var transferredLicense)) !=
                LicensingStateCode.Valid)
            {
               Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
               return code;
            }

            // If serialization fails, the local record is removed before SerializationFailed is
            // returned.
            if (!ZipUtil.SerializeAndZipSecure(transferredLicenseContainer, out byte[] licenseContainerData,
               SecurityKey.JsonKeyLicensing, SecurityKey.ZipPasswordLicensing, SecurityKey.JsonSaltLicensing))
            {
               licenseToTransferTo.Transferreds.Remove(transferredLicense);

               code = LicensingStateCode.SerializationFailed;
               Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
               return code;
            }

            // If the target file cannot be written, the local record is removed before
            // WriteFileFailed is returned.
            if (!licenseContainerData.WriteTo(targetFile))
            {
               licenseToTransferTo.Transferreds.Remove(transferredLicense);

               code = LicensingStateCode.WriteFileFailed;
               Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
               return code;
            }

            // The local store is saved after the target file has been written. If this save fails,
            // the local record is removed again.
            if ((code = this.WriteLicenseFile(licenseFileWriter)) != LicensingStateCode.Valid)
            {
               licenseToTransferTo.Transferreds.Remove(transferredLicense);
               Log.Info($"{nameof(TransferLicenseTo)}(string...) results in {code}.");
               return code;
            }

            // Only reached when the save returned Valid.
            return code;
         }
         finally
         {
            transferredLicenseContainer?.Dispose();
         }
      }

      /// <summary>
      /// Reads the fingerprint file into memory. Empty or missing data returns NullParameter;
      /// otherwise the byte overload is called with the same arguments.
      /// </summary>
      public LicensingStateCode TransferLicenseTo(string licenseKey, List<int> productNos,
         string fingerprintFile, DateTime transferUntilUtc, ref string targetFile)
      {
         var fingerprintData = StringExtension.GetFileAsByteArray(fingerprintFile);
         if (ByteExtension.IsNullOrEmpty(fingerprintData))
         {
            return LicensingStateCode.NullParameter;
         }

         return this.TransferLicenseTo(licenseKey, productNos, fingerprintData, transferUntilUtc, ref targetFile);
      }

      /// <summary>
      /// This function serializes the global licenseContainer and writes it down to the license file
      /// by means of the given writer.
      /// </summary>
      [SecuritySafeCritical]
      protected internal override LicensingStateCode WriteLicenseFile(LicenseFileWriter licenseFileWriter,
         Guid? newAlreadyProcessedLicenseContainerId = null)
      {
         // A null writer returns NullParameter without serializing anything.
         if (licenseFileWriter == null)
         {
            var code = LicensingStateCode.NullParameter;
            Log.Info($"{nameof(WriteLicenseFile)}(LicenseFileWriter...) results in {code}.");
            return code;
         }

         // An empty license file path blocks the write and returns EmptyLicenseKey.
         if (LicenseFile.ToManagedString().IsNullOrEmpty())
         {
            var code = LicensingStateCode.EmptyLicenseKey;
            Log.Info($"{nameof(WriteLicenseFile)}(LicenseFileWriter...) results in {code}.");
            return code;
         }

         // The whole base container is serialized and zipped with the license-file keys, not only
         // the licenses that changed.
         if (!ZipUtil.SerializeAndZipSecure(
            base.LicenseContainer,
            out byte[] licenseContainerData, SecurityKey.JsonKeyLicensing, SecurityKey.ZipPasswordLicensing,
            SecurityKey.JsonSaltLicensing))
         {
            var code = LicensingStateCode.SerializationFailed;
            Log.Info($"{nameof(WriteLicenseFile)}(LicenseFileWriter...) results in {code}.");
            return code;
         }

         // The writer saves the bytes, releases its lock and returns a checksum.
         // SetSoftlockChecksum stores that checksum, and CombineLicenseContainer later checks a
         // softlock file's SHA-256 hash string against the registry through IsCheckSumValid.
         var (success, checksum) = licenseFileWriter.SaveAndReleaseLock(licenseContainerData);
         if (!success)
         {
            // A failed save is reported as ActivationFailed, whichever operation called this
            // method.
            var code = LicensingStateCode.ActivationFailed;
            Log.Info($"{nameof(WriteLicenseFile)}(LicenseFileWriter...) results in {code}.");
            return code;
         }

         // Update flags are reset only after a successful save, so a failed save leaves them set.
         base.LicenseContainer.Licenses.ForEach(license =>
         {
            license.ResetDoUpdateLicenseFile();
         });

         // Update software lock checksum.
         LicensingRegistryUtil.SetSoftlockChecksum(checksum);

         // Write processed (attached) license container id if necessary.
         if (newAlreadyProcessedLicenseContainerId != null)
         {
            // Recording the container id only after the save means CheckAlreadyProcessed in
            // CombineLicenseContainer rejects the same container later only when it was actually
            // stored.
            LicensingRegistryUtil.AddAlreadyProcessed(newAlreadyProcessedLicenseContainerId.Value);
         }

         {
            // The separate block lets this code variable reuse the name used in the earlier
            // branches.
            var code = LicensingStateCode.Valid;
            Log.Info($"{nameof(WriteLicenseFile)}(LicenseFileWriter...) results in {code}.");
            return code;
         }
      }

      /// <summary>
      /// A static event that forwards subscribers to EventLogger. Each subscription also logs the
      /// executing assembly's version.
      /// </summary>
      internal static event EventHandler<OutputMessageEventArgs> OutputMessageRaised
      {
         add
         {
            EventLogger.OutputMessageRaisedImpl += value;
            Log.Debug($"The current version of the assembly is {Assembly.GetExecutingAssembly().GetName().Version}.");
         }
         remove
         {
            EventLogger.OutputMessageRaisedImpl -= value;
         }
      }

      /// <summary>
      /// One logger for the class, named after the declaring type found through reflection.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private static readonly ILogger Log = LoggingManager.CreateLogger(MethodBase.GetCurrentMethod().DeclaringType);

      /// <summary>
      /// The base class receives a virtual-environment flag and delegates that read and write the
      /// last NTP time and the last system time through LicensingRegistryUtil, plus a registry
      /// accessibility check. Both getters take Item2 of the returned tuple.
      /// </summary>
      private LicenseManager(string licenseFile)
          : base(Util.IsInVirtualEnvironment,
         () => LicensingRegistryUtil.GetLastNtpDateTimeUtc().Item2,
         (t) => { LicensingRegistryUtil.SetLastNtpDateTimeUtc(t, true); },
         () => LicensingRegistryUtil.GetLastDateTimeUtc().Item2,
         (t) => { LicensingRegistryUtil.SetLastDateTimeUtc(t, true); },
         () => LicensingRegistryUtil.IsAccessible())
      {
         // Set license file.
         this.LicenseFile = licenseFile.ToSecureString();

         // A watcher is started only for a non-empty path. LicenseFile is set even when the path
         // is empty.
         if (!string.IsNullOrEmpty(licenseFile))
         {
            this.licenseFileWatcher = new LicenseFileWatcher(this);
            this.licenseFileWatcher.StartWatching(licenseFile);
         }

         Log.Info($"{nameof(LicenseManager)} initialized.");
      }

      /// <summary>
      /// The finalizer takes the same Dispose path with disposing set to true, so it also releases
      /// the watcher and the container.
      /// </summary>
      ~LicenseManager()
      {
         Dispose(disposing: true);
      }

      /// <summary>
      /// Cached by IsHardwareValid and shared by all instances; Dispose sets it back to null.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [SecuritySafeCritical]
      private static Fingerprint localFingerprint;

      /// <summary>
      /// The license file path is kept as a SecureString and turned back into a string with
      /// ToManagedString when needed.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal SecureString LicenseFile { get; private set; }

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private bool disposed;

      /// <summary>
      /// Set by the constructor or by the first AttachActivation(string) call, and stopped,
      /// disposed and cleared in Dispose.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      [SecuritySafeCritical]
      private LicenseFileWatcher licenseFileWatcher;

      /// <summary>
      /// If <paramref name="productKey"/> and <paramref name="licenseKey"/> are <c>null</c>,
      ///   the primary fingerprint is created.
      /// </summary>
      public static LicensingStateCode CreateFingerprint(SecureString key, out byte[] binaryResult,
         string productKey = null, string licenseKey = null)
      {
         // Creates a fingerprint of the current hardware and returns it encrypted and zipped,
         // using the same keys as the license files. Any exception is logged and reported as
         // CalculateFingerprintFailed.
         Log.Debug($"{nameof(CreateFingerprint)}(...) called");

         binaryResult = null;
         try
         {
            // A null or empty key and a key that does not match the master key both return
            // WrongMasterKey.
            if (key.IsNullOrEmpty() || !key.IsEqualTo(SecurityKey.MasterKeyLicensing))
            {
               return LicensingStateCode.WrongMasterKey;
            }

            List<Device> devices = new List<Device>();
            if (!HardwareUtil.ExtractDevices(ref devices))
            {
               return LicensingStateCode.CalculateFingerprintFailed;
            }

            // With both keys null this is the primary fingerprint. Passing the keys binds the
            // fingerprint to them.
            Fingerprint fp = new Fingerprint(productKey, licenseKey, devices);
            if (!ZipUtil.SerializeAndZipSecure(fp, out binaryResult,
               SecurityKey.JsonKeyLicensing, SecurityKey.ZipPasswordLicensing, SecurityKey.JsonSaltLicensing))
            {
               return LicensingStateCode.SerializationFailed;
            }

            return LicensingStateCode.Valid;
         }
         catch (Exception ex)
         {
            Log.Error(ex);
            return LicensingStateCode.CalculateFingerprintFailed;
         }
      }

      /// <summary>
      /// Checks the master key and the path, creates the manager, and merges the license file into
      /// the manager's own container. The returned code reports how the merge went.
      /// </summary>
      internal static LicensingStateCode Init(SecureString key, out ILicenseManager licenseManager, string licenseFile)
      {
         Log.Debug($"{nameof(Init)}(...) called");

         licenseManager = null;
         if (key.IsNullOrEmpty() || !key.IsEqualTo(SecurityKey.MasterKeyLicensing))
         {
            Log.Debug($"{nameof(Init)}(...) results in {LicensingStateCode.WrongMasterKey}");
            return LicensingStateCode.WrongMasterKey;
         }

         if (string.IsNullOrEmpty(licenseFile))
         {
            Log.Debug($"{nameof(Init)}(...) results in {LicensingStateCode.EmptyLicenseKey}");
            return LicensingStateCode.EmptyLicenseKey;
         }

         // The instance is created and assigned to the out parameter before the extension and
         // existence checks. The caller therefore receives a manager, with its watcher started,
         // even when those checks return an error code.
         licenseManager = new LicenseManager(licenseFile);
         var lm = (LicenseManager)licenseManager;
         // The license file must carry this fixed extension. The check runs before the file is
         // read.
         if (!StringExtension.CheckFileExtension(licenseFile, ".wlic"))
         {
            Log.Debug($"{nameof(Init)}(...) results in {LicensingStateCode.WrongFileExtension}");
            return LicensingStateCode.WrongFileExtension;
         }

         if (!File.Exists(licenseFile))
         {
            Log.Debug($"{nameof(Init)}(...) results in {LicensingStateCode.LicenseFileNotFound}");
            return LicensingStateCode.LicenseFileNotFound;
         }

         LicensingStateCode code;
         // The file is decoded first and merged only if that succeeded. The merge result is what
         // Init returns.
         if ((code = lm.ExtractLicenseContainer(licenseFile, out var attachee)) == LicensingStateCode.Valid)
         {
            code = lm.CombineLicenseContainer(attachee, licenseFile, lm.LicenseContainer);
         }

         Log.Debug($"{nameof(Init)}(...) results in {code}");
         return code;
      }

      /// <summary>
      /// Empties the base container when one exists; a null container is skipped.
      /// </summary>
      internal void Clear()
      {
         Log.Debug($"{nameof(LicenseManager)}.{nameof(Clear)}(...) called");

         base.LicenseContainer?.Clear();
      }

      /// <summary>
      /// This function combines the given licenseContainer into the target licenseContainer
      /// or, if no target is given, into the licenseContainer of this instance.
      /// </summary>
      internal LicensingStateCode CombineLicenseContainer(LicenseContainer licenseContainerToAttach, string fileToAttach, LicenseContainer target = null)
      {
         // Merges an attached container into the target in three phases. It first checks the
         // container's eligibility, then gathers the licenses to apply with hardware checks, and
         // finally applies them in creation order while collecting one code per license.
         Log.Debug($"{nameof(CombineLicenseContainer)}(...) called");

         // A null target falls back to this instance's container. If that is also null, or no
         // container is given, NullParameter is returned.
         target = target ?? this.LicenseContainer;
         if (target == null || licenseContainerToAttach == null)
         {
            Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {LicensingStateCode.NullParameter}");
            return LicensingStateCode.NullParameter;
         }

         // A container id already listed in the target is refused, so attaching the same container
         // twice returns AlreadyProcessed.
         if (target.ProcessedLicenseContainers.Contains(licenseContainerToAttach.LicenseContainerId))
         {
            Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {LicensingStateCode.AlreadyProcessed}");
            return LicensingStateCode.AlreadyProcessed;
         }

         // Softlock containers are checked against the checksum stored in the registry through the
         // file's SHA-256 hash. fileToAttach must therefore be a readable file path.
         if (licenseContainerToAttach.IsSoftlock())
         {
            var checkSumResult = LicensingRegistryUtil.IsCheckSumValid((new FileInfo(fileToAttach)).GetHashSha256String());
            if (checkSumResult != LicensingStateCode.Valid)
            {
               Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {checkSumResult}");
               return checkSumResult;
            }
         }
         else
         {
            // Non-dongle containers must share at least one key with a non-empty target. For
            // example, target keys {A, B} with attached keys {C} give DifferentLicenseKeys, while
            // {B, C} pass.
            var licenseKeys = target.GetLicenseKeys();
            if (!licenseKeys.IsNullOrEmpty() && licenseContainerToAttach.FileType != LicensingFileType.Dongle)
            {
               var licenseKeysTemp = licenseContainerToAttach.GetLicenseKeys();
               if (!licenseKeys.Any(t => licenseKeysTemp.Contains(t)))
               {
                  Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {LicensingStateCode.DifferentLicenseKeys}");
                  return LicensingStateCode.DifferentLicenseKeys;
               }
            }

            // The registry list of processed container ids lasts longer than the target's
            // ProcessedLicenseContainers. A container that was already processed is rejected here
            // even after the in-memory container has been replaced.
            var resultSandboxPrevention = LicensingRegistryUtil.CheckAlreadyProcessed(licenseContainerToAttach.LicenseContainerId);
            if (resultSandboxPrevention != LicensingStateCode.Valid)
            {
               Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {resultSandboxPrevention}");
               return resultSandboxPrevention;
            }
         }

         // Compare and set timestamp of licenseContainer 'law'.
         target.SetFileSystemTimestampUtc(licenseContainerToAttach.FileSystemTimestampUtc, false);
         target.SetNtpTimestampUtc(licenseContainerToAttach.NtpTimestampUtc, false, false);

         // Collects the licenses that the apply phase below will merge into the target.
         var foundLicenses = new List<License>();
         foreach (var license in licenseContainerToAttach.Licenses)
         {
            // For a received license the parent is looked up in this instance's own container, not
            // in target. Without a parent, only swap-ins that match this hardware are kept. With a
            // parent, the non-null swap-ins are appended to it, and the license itself is not
            // collected.
            if (license.TransferType == LicenseTransferType.Receiving)
            {
               var alreadyExistingParentLicense =
                  this.GetLicense(this.LicenseContainer, license.LicenseKey);
               if (alreadyExistingParentLicense == null)
               {
                  // FIFO of a complete license container for simplicity.
                  var swappedInLicenses =
                     license.SwappedIns.OrderBy(t => t.CreationDateUtc).ToList();
                  // The loop walks a sorted copy backwards, so removing failed swap-ins from
                  // license.SwappedIns does not disturb it. The license is collected at most once.
                  for (int i = swappedInLicenses.Count - 1; i >= 0; i--)
                  {
                     var swappedInLicense = swappedInLicenses[i];
                     if (swappedInLicense == null
                         || this.IsHardwareValid(swappedInLicense) != LicensingStateCode.Valid)
                     {
                        license.SwappedIns.Remove(swappedInLicense);
                     }

                     else if (!foundLicenses.Contains(license))
                     {
                        foundLicenses.Add(license);
                     }
                  }
               }
               else
               {
                  license.SwappedIns.ForEach(t =>
                  {
                     if (t != null) { alreadyExistingParentLicense.SwappedIns.Add(t); }
                  });
               }
            }
            else if (license.TransferType == LicenseTransferType.Transferring)
            {
               // For a transferred license, every swap-in is collected in CreatedVersion order.
               // The outer loop repeats this once per swap-in, and the Contains check keeps
               // duplicates out; for example, two swap-ins are added on the first pass and nothing
               // on the second.
               var transferreds = license.SwappedIns.OrderBy(t => t.CreationDateUtc).ToList();
               for (int i = transferreds.Count - 1; i >= 0; i--)
               {
                  var transferred = transferreds[i];

                  // Order current transferred licenses by created version.
                  license.SwappedIns.OrderBy(t => t.CreatedVersion).ForEach(transferredLicenseToGetBack =>
                  {
                     if (!foundLicenses.Contains(transferredLicenseToGetBack))
                     {
                        foundLicenses.Add(transferredLicenseToGetBack);
                     }
                  });
               }
            }
            else
            {
               // Any other license is collected even when the hardware does not match. It is then
               // marked SoftlockHardwareChanged, and the check after sorting decides whether that
               // rejects the container.
               if (this.IsHardwareValid(license) != LicensingStateCode.Valid)
               {
                  license.SetHardcodedState(LicensingState.SoftlockHardwareChanged, false);
               }

               foundLicenses.Add(license);
            }
         }

         // Sorting by creation date means older licenses are applied before newer ones.
         foundLicenses = foundLicenses.OrderBy(t => t.CreationDateUtc).ToList();

         var codes = new List<LicensingStateCode>();
         // For a non-softlock container, a single hardware mismatch rejects the whole container
         // before anything is merged. A softlock container keeps its mismatched licenses.
         if (!licenseContainerToAttach.IsSoftlock())
         {
            // Check after FIFO booking stuff.
            if (foundLicenses.Any(t => t.State == LicensingState.SoftlockHardwareChanged))
            {
               Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {LicensingStateCode.LicenseBelongsToOtherHardware}.");
               return LicensingStateCode.LicenseBelongsToOtherHardware;
            }
         }

         foreach (var license in foundLicenses)
         {
            // An activation must have been created within a window that starts seven days before
            // now and spans TimeMs.OneWeek. A license outside it gets
            // LicenseActivationCreationDateInvalid and is skipped.
            if (license.IsActivation(licenseContainerToAttach))
            {
               if (!licenseContainerToAttach.CreationDateUtc.IsBetween(DateTime.UtcNow.AddDays(-7),
                  Dradeno.Core.Extension.Enums.TimeMs.OneWeek, false))
               {
                  codes.Add(LicensingStateCode.LicenseActivationCreationDateInvalid);
                  continue;
               }
            }

            // The existing license is looked up in target, which may differ from this instance's
            // container used in the gathering phase.
            var existingLicense = this.GetLicense(target, license.LicenseKey);

            // A transferred license can only come back to a target that still holds it. Other
            // licenses pass the sequence check, which is skipped for softlock containers;
            // existingLicense may be null there.
            if (license.TransferType == LicenseTransferType.Transferring)
            {
               if (existingLicense == null)
               {
                  codes.Add(LicensingStateCode.LicenseTransferBackFailed);
                  continue;
               }
            }
            // License sequence check skipped for soft locks (changing hardware).
            else if (!licenseContainerToAttach.IsSoftlock() && !target.IsLicenseSequenceValid(existingLicense, license))
            {
               codes.Add(LicensingStateCode.LicenseSequenceBroken);
               continue;
            }

            // A license not yet in the target is added as it is, whatever its transfer type.
            if (existingLicense == null)
            {
               if (license.TransferType == LicenseTransferType.Receiving)
               {
                  target.Licenses.Add(license);
                  codes.Add(LicensingStateCode.Valid);
               }
               else
               {
                  target.Licenses.Add(license);
                  codes.Add(LicensingStateCode.Valid);
               }
            }
            else
            {
               // A received license updates the existing one and appends its swap-ins. A returning
               // license is removed from the parent's Transferreds, and a missing parent or an
               // entry that is not found is reported as SerializationFailed. All other types fall
               // through to Update below.
               switch (license.TransferType)
               {
                  case LicenseTransferType.Receiving:
                     // Always update the 'Parent' license, since we've already checked for most current
                     //   license creation date utc above.
                     existingLicense.Update(license, false);

                     license.SwappedIns.ForEach(t =>
                     {
                        if (t != null)
                        {
                           existingLicense.SwappedIns.Add(t);
                           Log.Info($"Swap license in until (utc) {t.TransferUntilUtc}.");
                        }
                     });

                     codes.Add(LicensingStateCode.Valid);
                     continue;
                  case LicenseTransferType.Transferring:
                     // The keys are compared with the static object.Equals, which also handles
                     // null keys.
                     if (!Equals(existingLicense.LicenseKey, license.LicenseKey))
                     {
                        // Must not happen. Actually if a client receives a license transfer back,
                        //   the swapped in license must be previously swapped in an this client.
                        codes.Add(LicensingStateCode.LicenseNotFound);
                        continue;
                     }
                     else
                     {
                        var removed = existingLicense.Parent?.Transferreds.Remove(license);
                        if (removed == null || !removed.Value)
                        {
                           codes.Add(LicensingStateCode.SerializationFailed);
                           continue;
                        }
                     }

                     codes.Add(LicensingStateCode.Valid);
                     continue;
               }

               // The second argument is true only when the attached container is an activation
               // file.
               existingLicense.Update(license,
                  licenseContainerToAttach.FileType == LicensingFileType.ActivationFile);
               codes.Add(LicensingStateCode.Valid);
            }
         }

         // If no collected license is free of SoftlockHardwareChanged, Valid is returned without
         // marking the container processed. This includes an empty list, such as a container whose
         // received licenses were all appended to existing parents.
         if (!foundLicenses.Any(t => t.State != LicensingState.SoftlockHardwareChanged))
         {
            Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {LicensingStateCode.Valid} (but hardware doesn't match in any case).");
            return LicensingStateCode.Valid;
         }

         // The first failing code in processing order wins. For example, codes {Valid,
         // LicenseSequenceBroken, LicenseNotFound} return LicenseSequenceBroken. The container id
         // is recorded only when every license merged validly.
         var result = codes.Any(t => t != LicensingStateCode.Valid) ? codes.First(t => t != LicensingStateCode.Valid) : LicensingStateCode.Valid;
         if (result == LicensingStateCode.Valid)
         {
            target.ProcessedLicenseContainers.Add(licenseContainerToAttach.LicenseContainerId);
         }

         Log.Debug($"{nameof(CombineLicenseContainer)}(...) results in {result}");
         return result;
      }

      /// <summary>
      /// Reads the file and passes its path to the byte overload, which checks it against the
      /// decoded container's file type.
      /// </summary>
      internal LicensingStateCode ExtractLicenseContainer(string licenseFile, out LicenseContainer licenseContainer)
      {
         licenseContainer = null;

         var licenseData = StringExtension.GetFileAsByteArray(licenseFile);
         if (ByteExtension.IsNullOrEmpty(licenseData))
         {
            Log.Debug($"{nameof(ExtractLicenseContainer)}(...) results in {LicensingStateCode.NullParameter}");
            return LicensingStateCode.NullParameter;
         }

         var code = this.ExtractLicenseContainer(licenseData, licenseFile, out licenseContainer);
         Log.Debug($"{nameof(ExtractLicenseContainer)}(...) results in {code}");
         return code;
      }

      /// <summary>
      /// Does nothing when either container is null; otherwise the current container applies the
      /// update.
      /// </summary>
      internal void UpdateLicenseContainer(LicenseContainer update)
      {
         Log.Debug($"{nameof(UpdateLicenseContainer)}(...) called");

         if (this.LicenseContainer == null || update == null)
         {
            return;
         }

         this.LicenseContainer.Update(update);
      }

      /// <summary>
      /// The disposed flag makes repeated calls harmless. With disposing set to false, only the
      /// flag is set. Clearing the static fingerprint makes every instance recompute it on its next
      /// hardware check.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         Log.Debug($"{nameof(Dispose)}(...) called.");
         if (!this.disposed)
         {
            if (disposing)
            {
               // The watcher is stopped before it is disposed, so no change notification reaches a
               // manager that is shutting down.
               if (this.licenseFileWatcher != null)
               {
                  this.licenseFileWatcher.StopWatching();
                  this.licenseFileWatcher.Dispose();
                  this.licenseFileWatcher = null;
               }

               this.LicenseContainer.Dispose();
               LicenseManager.localFingerprint = null;

               this.LicenseFile = null;
            }

            disposed = true;
         }
      }

      /// <summary>
      /// The parameter named fileExtension receives a file path from the callers. A null or empty
      /// value skips the extension check; otherwise the path must end in the extension of the
      /// decoded container's file type.
      /// </summary>
      private LicensingStateCode ExtractLicenseContainer(byte[] licenseData, string fileExtension,
         out LicenseContainer licenseContainer)
      {
         Log.Debug($"{nameof(ExtractLicenseContainer)}(byte[]...) called");

         /*
            Deserialize data and perform null checks ...
         */
         licenseContainer = null;
         LicensingStateCode code;
         if (licenseData.IsNullOrEmpty())
         {
            code = LicensingStateCode.NullParameter;
            Log.Debug($"{nameof(ExtractLicenseContainer)}(byte[]...) results in {code}.");
            return code;
         }

         // Data that cannot be unzipped, decrypted or deserialized returns SerializationFailed,
         // and the out container may then still be null.
         if (!ZipUtil.UnzipAndDeserializeSecure(licenseData, out licenseContainer,
            SecurityKey.JsonKeyLicensing, SecurityKey.ZipPasswordLicensing, SecurityKey.JsonSaltLicensing, new DeviceDetailConverter()))
         {
            code = LicensingStateCode.SerializationFailed;
            Log.Debug($"{nameof(ExtractLicenseContainer)}(byte[]...) results in {code}.");
            return code;
         }

         // A successful decode that yields null is reported separately as NullLicenseContainer.
         if (licenseContainer != null)
         {
            if (!string.IsNullOrEmpty(fileExtension)
               && !StringExtension.CheckFileExtension(fileExtension, licenseContainer.FileType.GetFileExtension()))
            {
               code = LicensingStateCode.WrongLicenseFileExtension;
               Log.Debug($"{nameof(ExtractLicenseContainer)}(byte[]...) results in {code}.");
               return code;
            }

            code = LicensingStateCode.Valid;
            Log.Debug($"{nameof(ExtractLicenseContainer)}(byte[]...) results in {code}.");
            return code;
         }

         code = LicensingStateCode.NullLicenseContainer;
         Log.Debug($"{nameof(ExtractLicenseContainer)}(byte[]...) results in {code}.");
         return code;
      }

      /// <summary>
      /// Returns null for a null container or an empty key, so callers only need a single null
      /// check.
      /// </summary>
      private License GetLicense(LicenseContainer licenseContainer, string licenseKey)
      {
         Log.Debug($"{nameof(GetLicense)}(...) called");

         if (licenseContainer == null)
         {
            return null;
         }

         if (string.IsNullOrEmpty(licenseKey))
         {
            return null;
         }

         return licenseContainer.GetLicense(licenseKey);
      }

      /// <summary>
      /// Each of these handlers logs the identifier or license key of a state change together with
      /// its old and new state.
      /// </summary>
      private void OnFeatureStateChangedDebug(object sender, FeatureStateChangedEventArgs e)
      {
         Log.Info($"{nameof(FeatureStateChanged)} -> Number = {e.Identifier}, oldState = {e.OldState}, newState = {e.NewState}");
      }

      private void OnLicenseStateChangedDebug(object sender, LicenseStateChangedEventArgs e)
      {
         Log.Info($"{nameof(LicenseStateChanged)} -> LicenseKey = {e.LicenseKey}, oldState = {e.OldState}, newState = {e.NewState}");
      }

      private void OnProductStateChangedDebug(object sender, ProductStateChangedEventArgs e)
      {
         Log.Info($"{nameof(ProductStateChanged)} -> Number = {e.Identifier}, oldState = {e.OldState}, newState = {e.NewState}");
      }
   }
}
