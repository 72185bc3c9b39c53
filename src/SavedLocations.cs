/*
 * Keeps a list of named locations in a text file in the app's private files directory, and lets
 * the user add, pick or delete entries. On create, the activity moves any older copy of the file
 * from external storage, reads the entries, and shows them in a list. Saving appends to the file
 * and deleting rewrites it; both then call Recreate, so the list is rebuilt from the file. Tapping
 * an entry copies its coordinates to the clipboard and returns them to the caller as the "locData"
 * extra.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;

namespace FusedLocationProvider
{
    [Activity(Label = "Saved Locations")]
    public class SavedLocations : Activity
    {
        ListView ListOfSavedLocations;
        EditText NameOfLocationToBeSaved, LocationToBeSaved;
        /// <summary>
        /// Neither prefs nor editor is read or written anywhere in this class.
        /// </summary>
        ISharedPreferences prefs = Application.Context.GetSharedPreferences("MyLocationsFile", FileCreationMode.Private);
        ISharedPreferencesEditor editor = Application.Context.GetSharedPreferences("MyLocationsFile", FileCreationMode.Private).Edit();
        /// <summary>
        /// Holds every entry ReadFromDatabase has loaded. RemoveFromDatabase uses positions in this
        /// list to decide what to write back.
        /// </summary>
        ObservableCollection<string> locationsList = new ObservableCollection<string>();
        string filename;
        string[] locations;
        ClipboardManager clipBoardManager;
        ClipData clipData;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SavedLocations);

            NameOfLocationToBeSaved = FindViewById<EditText>(Resource.Id.NameOfLocationToBeSaved);
            LocationToBeSaved = FindViewById<EditText>(Resource.Id.LocationToBeSaved);
            Button SaveNameAndLocation = FindViewById<Button>(Resource.Id.SaveNameAndLocation);
            ListOfSavedLocations = FindViewById<ListView>(Resource.Id.ListOfSavedLocations);
            clipBoardManager = (ClipboardManager)GetSystemService(Context.ClipboardService);

            string externalStoragePath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string externalFilename = System.IO.Path.Combine(externalStoragePath, "SavedLocations.txt");
            filename = System.IO.Path.Combine(FilesDir.AbsolutePath, "SavedLocations.txt");
            try
            {
                // Moves the file only when there is no internal copy yet, so an existing internal
                // file is never overwritten. The external copy is deleted only after the copy
                // succeeds. Any I/O error is swallowed and the activity carries on with whatever
                // internal file exists.
                if (!File.Exists(filename) && File.Exists(externalFilename))
                {
                    File.Copy(externalFilename, filename);
                    File.Delete(externalFilename);
                }
            }
            catch { }
            locations = ReadFromDatabase().ToArray();

            // A missing Extras bundle throws, and the catch leaves the field as it was. An Extras
            // bundle without "locData" puts the placeholder text in the field instead.
            try { LocationToBeSaved.Text = Intent.Extras.GetString("locData") ?? "Data is not available"; } catch { }

            if (LocationToBeSaved.Text.Length > 0)
            {
                NameOfLocationToBeSaved.Focusable = true;
                NameOfLocationToBeSaved.FocusableInTouchMode = true;
                NameOfLocationToBeSaved.RequestFocus();
            }

            ListOfSavedLocations.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, locations);

            SaveNameAndLocation.Click += (object sender, EventArgs e) =>
            {
                if (NameOfLocationToBeSaved.Text.Length < 1) { Toast.MakeText(this, "Please enter the name for location", ToastLength.Short).Show(); return; }
                if (LocationToBeSaved.Text.Length < 1) { Toast.MakeText(this, "Please enter the coordinates for saving", ToastLength.Short).Show(); return; }
                SaveToDatabase(NameOfLocationToBeSaved.Text, LocationToBeSaved.Text);
            };

            ListOfSavedLocations.ItemClick += (object sender, AdapterView.ItemClickEventArgs e) =>
            {
                // Each entry is "name\ncoordinates". The coordinates are the text after the first
                // newline. With no newline, IndexOf returns -1 and the start index becomes 0, so
                // the whole string is used.
                string listValue = ListOfSavedLocations.GetItemAtPosition(e.Position).ToString();
                int splitIndex = listValue.IndexOf("\n");
                string locValue = (listValue.Substring(splitIndex + 1, listValue.Length - (splitIndex + 1)));
                clipData = ClipData.NewPlainText("text", locValue);
                clipBoardManager.PrimaryClip = clipData;

                var returnIntent = new Intent(this, typeof(MyLocation));
                returnIntent.PutExtra("locData", locValue);
                SetResult(Result.Ok, returnIntent);

                Finish();
            };
            ListOfSavedLocations.ItemLongClick += (object sender, AdapterView.ItemLongClickEventArgs e) =>
            {
                string listValue = ListOfSavedLocations.GetItemAtPosition(e.Position).ToString();
                // ArrayAdapter returns the position as the item id, so this matches the entry's
                // index in locationsList.
                long lineNr = ListOfSavedLocations.GetItemIdAtPosition(e.Position);
                RemoveFromDatabase(lineNr);
                Toast.MakeText(this, "Location was removed", ToastLength.Short).Show();
            };
        }

        void SaveToDatabase(string nameFromField, string locationFromField)
        {
            try
            {
                using (var streamWriter = new StreamWriter(filename, true))
                {
                    // Each record starts with the '↩' separator. Spaces in the name become
                    // underscores. For example, "My Home" with "12.3,45.6" is written as
                    // "↩My_Home\n12.3,45.6".
                    streamWriter.Write("↩" + nameFromField.Replace(" ", "_") + "\n" + locationFromField);
                }
                Toast.MakeText(this, "Location was saved.\nTap on location to select. \nLong tap on location to delete.", ToastLength.Long).Show();
                LocationToBeSaved.Text = null; NameOfLocationToBeSaved.Text = null;
                // Recreate rebuilds the activity so the new entry is read back from the file.
                Recreate();
            }
            catch { }
        }

        ObservableCollection<string> ReadFromDatabase()
        { 
            try
            {
                using (var readSR = new StreamReader(filename, true))
                {
                    // Splitting "↩A\nx↩B\ny" gives "", "A\nx" and "B\ny". The empty piece from the
                    // leading separator is dropped by the check below.
                    var locations = File.ReadAllText(filename).Split('↩');
                    foreach (var location in locations)
                    {
                        if (!string.IsNullOrEmpty(location))
                        {
                            locationsList.Add(location);
                        }
                    }
                }
            }
            catch { }
            return locationsList;
        }

        void RemoveFromDatabase(long indexToDelete)
        {
            try
            {
                // Convert.ToInt32 throws on a value outside the int range, and that exception is
                // swallowed like any other error here.
                var index = Convert.ToInt32(indexToDelete);
                locationsList.RemoveAt(index);
                string tmpFile = System.IO.Path.GetTempFileName();

                using (var readSR = new StreamReader(filename))
                {
                    using (var writeSW = new StreamWriter(tmpFile))
                    {
                        for (int i = 0; i < locationsList.Count; i++)
                        {
                            // Entries are rewritten with the separator after each one instead of
                            // before it. The split in ReadFromDatabase still produces the same
                            // entries, because it drops empty pieces.
                            writeSW.Write(locationsList[i] + "↩");
                        }
                    }
                }
                File.Delete(filename);
                // The old file is deleted before the move. If the move fails, the catch swallows
                // the error.
                File.Move(tmpFile, filename);
                Recreate();
            }
            catch { }
        }
    }
}
