/*
 * Single-method contract that turns a file name into a local path string.
 */
namespace Trigger
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
    }
}
