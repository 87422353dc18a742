/*
 * Resource load kinds and resource loader status codes, from EBegin through error cases to
 * ESucess.
 */
using UnityEngine;

public enum EResLoadType
{
    E_RESLOAD_TYPE_STATIC = 0,
    E_RESLOAD_TYPE_DYNAMIC,
    E_RESLOAD_TYPE_DYNAMIC_PART,
}

public enum EResourceLoaderStatus
{
    EBegin = 0,
    /// <summary>
    /// Values after EBegin count up implicitly, so reordering members renumbers them; ESucess is
    /// 16.
    /// </summary>
    ECreateDirectoryError,
    ELoadLocalConfigError_1,
    ELoadPackageConfigError_1,
    ELoadPackageConfigError_2,
    ECopyPackageError,
    ECopyPackageError_2,
    ECopyPackageError_3,
    ELoadLocalConfigError_2,
    ELoadLocalConfigError_3,
    ECheckLocalPackageError,
    ELoadServerConfigError,
    EDownloadPackageError,
    EDownloadPackageWriteFileError,
    ESaveConfigError,
    ENotDownloadSucess,
    ESucess,
}
