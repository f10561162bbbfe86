/*
 * Moves an HTML page and the top-level files of its sibling "<name>.files" folder into one target
 * directory, then strips that folder prefix from the page's links. The originals are deleted only
 * after the copies and the rewritten page are written.
 */
using System;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;

namespace ConsoleApplication1
{
    class Program
    {
        /// <summary>
        /// Merges the page args[0] into the folder args[1].
        /// </summary>
        static void Main(string[] args)
        {
            MergeFiles(args[0], args[1]);
        }

        private static void MergeFiles (string slideImagePath, string pathToHtml)
        {
            string directoryFullName = Path.GetDirectoryName(slideImagePath);
            string htmlName = Path.GetFileNameWithoutExtension(slideImagePath);
            string imgFolderName = htmlName + ".files";
            string imgFolderfullname = Path.Combine(directoryFullName, imgFolderName);
            // A relative pathToHtml resolves against the page's directory, while an absolute one
            // is used as is.
            string pathToHtmlDirectory = Path.Combine(directoryFullName, pathToHtml);
            Directory.CreateDirectory(pathToHtmlDirectory);
            foreach (string file in Directory.GetFiles(imgFolderfullname))
            {
                string fileName = Path.GetFileName(file);
                string destPath = Path.Combine(pathToHtmlDirectory, fileName);
                // Overwriting lets a repeated run replace earlier copies instead of throwing.
                File.Copy(file, destPath, true);
            }

            string html = File.ReadAllText(slideImagePath);
            // For "deck.htm", "deck.files/slide1.png" becomes "slide1.png", matching the flat
            // copies; backslash references stay unchanged.
            string replacedString = html.Replace(imgFolderName + "/", string.Empty);
            string saveFileLocation = Path.Combine(pathToHtmlDirectory, Path.GetFileName(slideImagePath));
            File.WriteAllText(saveFileLocation, replacedString);

            // Deletion comes last so a failure in an earlier step leaves the sources in place.
            Directory.Delete(imgFolderfullname, true);
            File.Delete(slideImagePath);
        }
    }
}
