using System;
using System.IO;
using Android.OS;
using Org.Jsoup;

namespace Trigger.Droid
{
    /// <summary>
    /// Reads the published version from the Play Store page; returns null when the request or
    /// parsing fails.
    /// </summary>
    public class ForceApplicationUpdate : AsyncTask<string, string, string>
    {
        private string PackageName;
        private string newVersion;

        public ForceApplicationUpdate(string packageName)
        {
            this.PackageName = packageName;
        }
    
        protected override string RunInBackground(params string[] @params)
        {

            try
            {
                // The &hl=en parameter fixes the page language so the layout used below stays the
                // same.
                // TRIGGER_ENDPOINT_URL, when set, points this address at that base too.
                var document = Jsoup.Connect(EnvConfig.EndPointAddress($"https://play.google.com/store/apps/details?id={PackageName}&hl=en")).Timeout(50000)
                    .UserAgent("Mozilla/5.0 (Windows; U; WindowsNT 5.1; en-US; rv1.8.1.6) Gecko/20070725 Firefox/2.0.0.6")
                    .Referrer("http://www.google.com").Get();

                var element = document.Select(".htlgb");//selecting class which contain current version.

                // The eighth matching element is taken to be the version row; other page layouts
                // throw and fall through.
                var sectionNumberString = element.Get(7).ToString();
                // The version is the text between the first ">" and the next "<".
                int start = sectionNumberString.IndexOf(">") + 1;
                newVersion = sectionNumberString.Substring(start, sectionNumberString.IndexOf("<", start) - start);

            }
            catch (Java.Net.UnknownHostException)
            {
            }
            catch (Java.IO.IOException e)
            {
                // jsoup's failures (off-line, time-out, HTTP errors) are Java exceptions.
                System.Console.WriteLine(e.Message);
            }
            catch (Java.Lang.IndexOutOfBoundsException e)
            {
                System.Console.WriteLine(e.Message);
            }
            catch (ArgumentOutOfRangeException e)
            {
                System.Console.WriteLine(e.Message);
            }
            return newVersion;
            
        }
    }
}
