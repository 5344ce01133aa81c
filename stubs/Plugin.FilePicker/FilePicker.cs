/*
 * Stand-in for the Xamarin.Plugin.FilePicker package (not served here). DraneVio names its two
 * namespaces and calls none of its members, so each holds one empty type.
 */
namespace Plugin.FilePicker
{
    public static class CrossFilePicker { }
}

namespace Plugin.FilePicker.Abstractions
{
    public class FileData { }
}
