/*
 * Runs the program's entry point end to end against pages in fresh temp folders and inspects the
 * resulting files. One test expects the page and its images to land in a "web" subfolder, with
 * image paths rewritten and nothing left beside it. The other expects a missing image folder to
 * fail while leaving the page in place.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace ConsoleApplication1.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Each call gets its own temp subdirectory, so tests share no files.
        /// </summary>
        private static string NewPage(string html)
        {
            string page = Path.Combine(Directory.CreateTempSubdirectory().FullName, "deck.htm");
            File.WriteAllText(page, html);
            return page;
        }

        private static void Run(string page)
        {
            // Reflection wraps anything the entry point throws in TargetInvocationException, so
            // the failure test checks InnerException.
            Assembly.Load("Program").EntryPoint.Invoke(null, new object[] { new[] { page, "web" } });
        }

        [Fact]
        public void MovesPageAndImagesIntoFolder()
        {
            string page = NewPage("<img src=\"deck.files/a.png\"><img src=\"deck.files/b.gif\">");
            string dir = Path.GetDirectoryName(page);
            string images = Directory.CreateDirectory(Path.Combine(dir, "deck.files")).FullName;
            File.WriteAllText(Path.Combine(images, "a.png"), "A");
            File.WriteAllText(Path.Combine(images, "b.gif"), "B");

            Run(page);

            string web = Path.Combine(dir, "web");
            Assert.Equal("<img src=\"a.png\"><img src=\"b.gif\">", File.ReadAllText(Path.Combine(web, "deck.htm")));
            Assert.Equal("A", File.ReadAllText(Path.Combine(web, "a.png")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(web, "b.gif")));
            Assert.Equal(3, Directory.GetFiles(web).Length);
            // The temp folder holding only "web" shows that the page and deck.files were moved
            // away rather than copied.
            Assert.Equal(new[] { web }, Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void MissingImageFolderFailsAndKeepsPage()
        {
            string page = NewPage("<img src=\"deck.files/a.png\">");

            var e = Assert.Throws<TargetInvocationException>(() => Run(page));

            Assert.IsType<DirectoryNotFoundException>(e.InnerException);
            Assert.True(File.Exists(page));
        }
    }
}
