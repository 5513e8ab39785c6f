/*
 * Declares the licence queries an initialised manager offers: per licence key, the customer name,
 * hardlock number, products, a product's features and feature state, and a product's expiry. It
 * also raises ProductStateChanged, and it is IDisposable, so its holder disposes it.
 */
using Dradeno.Data.Entity.LicensingUtility.Enums;
using Dradeno.Data.Entity.LicensingUtility.EventArg;
using System;
using System.Collections.Generic;

namespace LicensingUtility.Core.Interfaces
{
   /// <summary>
   /// What a caller of LicenseManager.Init gets to query the licenses and their products and
   /// features.
   /// </summary>
   internal interface ILicenseManager : IDisposable
   {
      event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

      bool GetCustomerName(string licenseKey, out string customerName);

      Dictionary<int, string> GetFeatures(string licenseKey, int productId);

      LicensingState GetFeatureState(string licenseKey, int productId, int featureId);

      bool GetHardlockNo(string licenseKey, out int hardlockNo);

      List<string> GetLicenseKeys();

      /// <summary>
      /// Unlike the bool queries, this one returns a state code and fills the product id to name
      /// map; versionFeatureId is optional and defaults to null.
      /// </summary>
      LicensingStateCode GetProducts(string licenseKey, out Dictionary<int, string> result, int? versionFeatureId = null);

      bool HasProductExpirationDateUtc(string licenseKey, int productId, out DateTime expirationDateUtc);
   }
}
