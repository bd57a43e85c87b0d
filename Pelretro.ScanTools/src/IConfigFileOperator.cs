/*
 * Internal contract: implementers return their collected ConfigFileError items as a List.
 */
using System.Collections.Generic;

namespace Pelretro.ScanTools
{
    internal interface IConfigFileOperator
    {
        List<ConfigFileError> GetConfigFileOperationErrors();
    }
}
