/*
 * Result codes for licensing operations: Ok (0) means success, each positive value names the
 * reason an operation was aborted, and Unknown is -1. The last block adds second names that share
 * the numbers of earlier codes, so an alias and its original compare equal and convert to the same
 * integer.
 */
namespace Dradeno.Data.Entity.LicensingUtility.Enums
{
    public enum LicensingStateCode
    {
        /// <summary>
        /// Negative, so it can never be confused with Ok or with any abort reason, which are zero
        /// or positive.
        /// </summary>
        Unknown = -1,

        // Success
        Ok = 0,

        // Abortion
        FailedToInitializeHardware = 1,

        MasterKeyDoesntMatch = 2,

        NonOrInvalidDataPassed = 3,

        NonOrInvalidPath = 4,

        FailedToExtractLicenseContainer = 5,

        FailedToExtractFingerprint = 6,

        ProductKeyDoesntMatch = 7,

        UpdateSequenzIsWrong = 8,

        FailedToUpdateLicenseFile = 9,

        LicenseFileDoesntExist = 10,

        FileWithWrongExtensionPassed = 11,

        DataCouldNotBeProccessedSuccessfully = 12,

        LicenseKeyDoesntMatch = 13,

        FingerprintDoesNotMatch = 14,

        NoDataFoundToLicenseKey = 15,

        NotPossibleToTransferInactiveData = 16,

        FailedToWriteFile = 17,

        NoLicenseFoundToTransferBackTo = 18,

        TransferredLicenseIsAlreadyGetBack = 19,

        FingerprintDoesntContainProductKey = 20,

        NoDataFoundToProductKey = 21,

        MaxActivationsExceeded = 22,

        FingerprintDoesntBelongToLicenseKey = 23,

        FailedToSecureData = 24,

        NoActivationFound = 25,

        NoFingerprintFound = 26,

        FingerprintDoesntBelongToProductKey = 28,

        ProcessWasntSuccessfully = 29,

        LicenseContainerWasAlreadyProcessed = 30,

        NoCustomerNoSet = 31,

        NotPossibleToTransferAlreadyTransferredData = 32,

        NotPossibleToTransferNotLicensedData = 33,

        NotPossibleToTransferSwappedInData = 34,

        NotPossibleToTransferBackExpiredData = 35,

        InternalFileTypeInvalid = 36,

        LicenseIsToOld = 37,

        ChecksumDoesntMatch = 38,

        HardwareIsAlreadyImportedToContact = 39,

        RegistryKeyOrValueDoesntExist = 40,

        RegistryError = 41,

        NoLicenseTemplateFound = 42,

        CannotWriteIntoRegistry = 43,

        FileDoesNotExist = 44,

        NotPossibleToUpdateNotActivatedData = 45,

        NotPossibleToUpdateInactiveData = 46,

        LicenseFileIsAlreadyInProcess = 47,

        EmptyLicenseKey = 48,

        SerializationFailed = 49,

        ActivationFailed = 50,

        LicenseTransferDataCorrupt = 51,

        DifferentLicenseKeys = 52,

        LicenseActivationCreationDateInvalid = 53,

        WrongLicenseFileExtension = 54,

        NullLicenseContainer = 55,

        DataNotFound = 56,

        // Names the license manager and its callers use for the values above.
        Valid = Ok,

        /// <summary>
        /// An alias has its original's value, so a switch cannot carry case labels for both names,
        /// and Enum.ToString or Enum.GetName for such a value may return either name; compare by
        /// value, not by text.
        /// </summary>
        WrongMasterKey = MasterKeyDoesntMatch,

        NullParameter = NonOrInvalidDataPassed,

        CalculateFingerprintFailed = FailedToExtractFingerprint,

        LicenseSequenceBroken = UpdateSequenzIsWrong,

        LicenseFileNotFound = LicenseFileDoesntExist,

        WrongFileExtension = FileWithWrongExtensionPassed,

        LicenseBelongsToOtherHardware = FingerprintDoesNotMatch,

        LicenseNotFound = NoDataFoundToLicenseKey,

        WriteFileFailed = FailedToWriteFile,

        LicenseTransferBackFailed = NoLicenseFoundToTransferBackTo,

        /// <summary>
        /// Example: casting 30 gives a value equal to both AlreadyProcessed and
        /// LicenseContainerWasAlreadyProcessed.
        /// </summary>
        AlreadyProcessed = LicenseContainerWasAlreadyProcessed
    }
}
