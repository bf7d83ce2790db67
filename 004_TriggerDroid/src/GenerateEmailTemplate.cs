/*
 * Writes the given HTML string to EmailTemplate.html in the app's personal folder and returns a
 * file URI for it.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Java.Net;

namespace Trigger.Droid
{
    public static class GenerateEmailTemplate
    {
        public static string GenerateEmailTemplateFile(string emailContent)
        {

            var folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            Java.IO.File file = new Java.IO.File(folderPath, "EmailTemplate.html");
            // FileWriter is opened without append mode, so each call replaces the previous
            // template instead of adding to it.
            Java.IO.FileWriter writer = new Java.IO.FileWriter(file);
            writer.Append(emailContent);
            writer.Flush();
            writer.Close();

            return "file:///"+file.AbsolutePath;
        }
    }
}
