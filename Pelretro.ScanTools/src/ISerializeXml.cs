/*
 * Generic contract whose one method takes an InitParamType value after deserialization.
 */
namespace Pelretro.ScanTools
{
    public interface ISerializeXml<InitParamType>
    {
        void InitializeAfterDeserialize(InitParamType initParam);
    }
}
