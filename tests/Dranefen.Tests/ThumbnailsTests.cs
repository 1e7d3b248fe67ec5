/*
 * Tests the thumbnail cache through the static ThumbnailsManager calls, whose kept state carries
 * from one call to the next. The first test follows one image through its life: the thumbnail is
 * made once, reused until the source's write time changes, kept across a save and load, and
 * dropped by a clear, so the next request makes a new one. The second test runs two threads asking
 * for the same image at a thousand new sizes in lockstep, and checks only that neither throws.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using Dranefen.Thumbnails;
using Xunit;

namespace Dranefen.Tests
{
    public class ThumbnailsTests
    {
        [Fact]
        public void ThumbnailCacheMakesKeepsRenewsAndClearsThumbnails()
        {
            using (TempFolder folder = new TempFolder())
            {
                string image = folder.Image("photo.jpg", 400, 300, Color.Blue);
                ThumbnailData thumbnail = ThumbnailsManager.GetThumbnail(image, new Size(128, 128));
                Assert.True(thumbnail.ProcessedNow);
                // The 400×300 source is fitted into 128×128 keeping its shape: the scale is
                // 128/400 = 0.32, and 300 × 0.32 gives a height of 96.
                using (Bitmap made = new Bitmap(thumbnail.ThumbnailPath))
                    Assert.Equal(new Size(128, 96), made.Size);

                Assert.False(ThumbnailsManager.GetThumbnail(image, new Size(128, 128)).ProcessedNow);
                // Setting the source's write time five minutes ahead makes the kept entry out of
                // date, so the next call makes the thumbnail again.
                File.SetLastWriteTime(image, DateTime.Now.AddMinutes(5));
                Assert.True(ThumbnailsManager.GetThumbnail(image, new Size(128, 128)).ProcessedNow);

                ThumbnailsManager.SaveThumbnailsData();
                ThumbnailsManager.LoadThumbnailsData();
                ThumbnailData reloaded = ThumbnailsManager.GetThumbnail(image, new Size(128, 128));
                Assert.Equal(thumbnail.ThumbnailPath, reloaded.ThumbnailPath);
                Assert.False(reloaded.ProcessedNow);

                // After the clear, the thumbnail file is gone and the load finds no entry for the
                // image, so the next request makes a thumbnail at a new path.
                ThumbnailsManager.ClearThumbnailsData();
                Assert.False(File.Exists(thumbnail.ThumbnailPath));
                ThumbnailsManager.LoadThumbnailsData();
                Assert.NotEqual(thumbnail.ThumbnailPath, ThumbnailsManager.GetThumbnail(image, new Size(128, 128)).ThumbnailPath);
            }
        }

        [Fact]
        public void TwoThreadsAskingForTheSameNewThumbnailsBothGetThem()
        {
            using (TempFolder folder = new TempFolder())
            {
                string image = folder.Image("photo.png", 16, 12, Color.Blue, System.Drawing.Imaging.ImageFormat.Png);
                // Set by whichever thread throws, and checked only after both threads have
                // finished.
                Exception failure = null;
                // Both threads meet here for each width, so their requests for the same size that
                // has no thumbnail yet start together.
                Barrier start = new Barrier(2);
                ThreadStart work = () =>
                {
                    try
                    {
                        for (int width = 1; width <= 1000; width++)
                        {
                            start.SignalAndWait();
                            ThumbnailsManager.GetThumbnail(image, new Size(width, 6));
                        }
                    }
                    catch (Exception e) { failure = e; start.RemoveParticipant(); }
                };
                Thread other = new Thread(work);
                other.Start();
                // The test thread itself is the barrier's second participant.
                work();
                other.Join();
                Assert.Null(failure);
            }
        }
    }
}
