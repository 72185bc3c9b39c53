// The host's part: launches the app's MainLauncher activity on the stand-in phone, reads the
// phone's events from standard input, one a line, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using Android.Views;
using Android.Widget;
using Stubs;

// Reset comes first: it makes the storage folders, the clipboard and the compass, and clears the
// stack, toasts, dialogs and listeners that the launched activity then uses.
Phone.Reset();
// The app's assembly is reached through one of its types, and LaunchMain needs exactly one class
// marked MainLauncher, since Single throws otherwise.
Phone.LaunchMain(typeof(FusedLocationProvider.MyLocation).Assembly);
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Only the first space splits, so for "type RequiredLocation 55.7601, 37.6186" idAndText
    // becomes "RequiredLocation" and "55.7601, 37.6186", keeping the typed spaces.
    var words = line.Trim().Split(' ', 2);
    string rest = words.Length > 1 ? words[1] : "";
    var idAndText = rest.Split(' ', 2);
    var numbers = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Only fix and heading parse numbers, with the invariant culture so that a dot is the decimal
    // mark on any host; a missing or malformed number throws and ends the program.
    double Number(int i) => double.Parse(numbers[i], CultureInfo.InvariantCulture);
    switch (words[0])
    {
        case "tap": Find(rest)?.PerformClick(); break;
        case "type": (Find(idAndText[0]) as EditText)?.Type(idAndText.Length > 1 ? idAndText[1] : ""); break;
        case "fix": Phone.Fix(Number(0), Number(1), (float)Number(2)); break;
        case "heading": Phone.Heading(Number(0)); break;
        case "ok": Phone.Dialog?.Press(true); break;
        case "cancel": Phone.Dialog?.Press(false); break;
        // continue skips Print, so an unknown event prints no new screen.
        default: Console.WriteLine("unknown event: " + line); continue;
    }
    Print();
}

static View Find(string idName)
{
    var view = Phone.Foreground?.Views.FirstOrDefault(v => Phone.ResourceName("Id", v.Id) == idName);
    if (view == null) Console.WriteLine("no view " + idName);
    return view;
}

// Newlines are written as \n so that every view stays on one output line.
static string Show(string text) => "\"" + text.Replace("\n", "\\n") + "\"";

static void Print()
{
    var activity = Phone.Foreground;
    Console.WriteLine("== " + (activity?.GetType().Name ?? "no activity"));
    foreach (var view in activity?.Views ?? Array.Empty<View>())
    {
        string shown = view switch
        {
            TextView text => Show(text.Text),
            ImageView image => "image " + (image.DrawableName ?? "none") + ", rotation " + image.Rotation.ToString(CultureInfo.InvariantCulture),
            _ => "",
        };
        Console.WriteLine(Phone.ResourceName("Id", view.Id) + ": " + shown + (view.Enabled ? "" : " (disabled)"));
    }
    foreach (var toast in Phone.Toasts) Console.WriteLine("toast: " + Show(toast));
    if (Phone.Dialog is { } dialog)
        Console.WriteLine("dialog: " + Show(dialog.Title) + " " + Show(dialog.Message) + " [" + dialog.PositiveButton + "] [" + dialog.NegativeButton + "]");
    foreach (var intent in Phone.HandedOn)
        Console.WriteLine("to another app: " + intent.Action + " " + intent.Data
            + string.Concat((intent.Extras?.KeySet() ?? Array.Empty<string>()).Select(key => " " + key + "=" + Show(intent.Extras.GetString(key)))));
    // Toasts and handed-on intents are printed once, after the event that made them, while a
    // dialog stays until it is pressed and is printed each time.
    Phone.Toasts.Clear();
    Phone.HandedOn.Clear();
}
