// The start: does the terminal's part and no more. It loads the plug-in, waits for Enter, then
// unloads it.
using (new Plugin.EntryPoint())
{
    System.Console.ReadLine();
}
