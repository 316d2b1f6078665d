// Stand-in for the native popups plugin: prints each popup's title and text; the host answers the open
// dialog (yes or no) through its OnComplete.
using System;

public enum MNDialogResult { YES, NO }

public class MobileNativeMessage
{
    public MobileNativeMessage(string title, string message, string ok = "Ok") => Console.WriteLine("message " + title + ": " + message);
}

public class MobileNativeDialog
{
    public static MobileNativeDialog open;
    public Action<MNDialogResult> OnComplete;

    public MobileNativeDialog(string title, string message)
    {
        Console.WriteLine("dialog " + title + ": " + message);
        open = this;
    }
}
