/*
 * Plays a list of slides in a control. Play shows the next slide and, when AllowPlaying is set and
 * a picture is loaded, starts a 40 ms timer whose ticks call Step, which moves on once the slide's
 * Time has passed. Show loads each picture through Prepare into a bitmap of StageSize, or of the
 * client size when StageSize is empty, and keeps the bitmap it replaces as the one to fade from.
 * OnPaint fits that bitmap into the client area, blends it over the previous one for a fade
 * transition, and draws the caption. The timer only exists after InitializeEngine, so that call
 * has to come before Play starts playing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dranefen.Thumbnails;

namespace Dranefen.Slideshow
{
    /// <summary>
    /// Plays slides one after the other. The GDI+ engine prepares each picture at the stage size,
    /// fades it in over the previous one and draws the caption over it.
    /// </summary>
    public class SlideshowStage : Control
    {
        #region Fields

        List<Slide> slides = new List<Slide>();
        Timer timer;
        /// <summary>
        /// Starts at -1 so that the first Play shows slide 0.
        /// </summary>
        int current = -1;
        /// <summary>
        /// Environment.TickCount when the current slide was shown; Step and OnPaint measure the
        /// elapsed time from it.
        /// </summary>
        int started;
        Bitmap image;
        /// <summary>
        /// The bitmap shown before the current one, kept only to fade from; Show disposes it when
        /// the next slide arrives.
        /// </summary>
        Bitmap previous;

        #endregion

        public SlideshowStage()
        {
            this.BackgroundBrush = Brushes.Black;
            this.ImageFitType = ThumbnailFitTypes.Fit;
        }

        /// <summary>Whether the slides move on by themselves.</summary>
        public bool AllowPlaying { get; set; }

        public EngineType EngineType { get; set; }

        public Brush BackgroundBrush { get; set; }

        public ThumbnailFitTypes ImageFitType { get; set; }

        /// <summary>The size the pictures are prepared at.</summary>
        public Size StageSize { get; set; }

        public List<Slide> Slides
        {
            get { return this.slides; }
        }

        /// <summary>
        /// Sets the stage up for its engine.
        /// </summary>
        public void InitializeEngine()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.timer = new Timer();
            // About 25 ticks a second, which paces the fade repaints.
            this.timer.Interval = 40;
            this.timer.Tick += delegate { this.Step(); };
        }

        /// <summary>
        /// Makes the slide of the picture the next one to show.
        /// </summary>
        public void SkipTo(string imagePath)
        {
            // The first slide whose path matches, ignoring case; when none matches, current stays
            // as it is.
            int index = this.slides.FindIndex(delegate(Slide slide) { return string.Equals(slide.ImagePath, imagePath, StringComparison.OrdinalIgnoreCase); });
            // Current is set one before the match because Play shows current + 1: a match at 3
            // gives 2, and Play shows slide 3.
            if (index >= 0)
                this.current = index - 1;
        }

        public void Play()
        {
            this.Show(this.current + 1);
            if (this.AllowPlaying && this.image != null)
                this.timer.Start();
        }

        void Step()
        {
            Slide slide = this.slides[this.current];
            int elapsed = Environment.TickCount - this.started;
            // With a single slide it never moves on. Otherwise it keeps repainting until one tick
            // past TransitionTime, so the final frame is drawn at full progress.
            if (elapsed >= slide.Time && this.slides.Count > 1)
                this.Show(this.current + 1);
            else if (elapsed <= slide.TransitionTime + this.timer.Interval)
                this.Invalidate();
        }

        void Show(int index)
        {
            if (this.slides.Count == 0)
                return;
            // The index wraps around: with 5 slides, Show(5) goes back to slide 0.
            this.current = index % this.slides.Count;
            if (this.previous != null)
                this.previous.Dispose();
            this.previous = this.image;
            this.image = this.Prepare(this.slides[this.current].ImagePath);
            this.started = Environment.TickCount;
            this.Invalidate();
        }

        // The picture fitted into a bitmap of the stage size.
        Bitmap Prepare(string path)
        {
            Size size = this.StageSize.IsEmpty ? this.ClientSize : this.StageSize;
            // Kept at least 1×1, because a Bitmap of zero width or height throws.
            Bitmap prepared = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(prepared))
            using (Image picture = Image.FromFile(path))
            {
                g.FillRectangle(this.BackgroundBrush, 0, 0, prepared.Width, prepared.Height);
                g.DrawImage(picture, this.Fit(picture.Size, prepared.Size));
            }
            return prepared;
        }

        Rectangle Fit(Size picture, Size area)
        {
            // The factor that fits the whole picture inside the area: 800×600 into 400×400 gives
            // min(0.5, 0.667) = 0.5, so 400×300 centred at (0, 50).
            float scale = Math.Min((float)area.Width / picture.Width, (float)area.Height / picture.Height);
            switch (this.ImageFitType)
            {
                case ThumbnailFitTypes.StretchToFit:
                    return new Rectangle(Point.Empty, area);
                case ThumbnailFitTypes.NoResize:
                    scale = 1f;
                    break;
                case ThumbnailFitTypes.ProportionalFit:
                    // ProportionalFit only ever shrinks. Fit, like any other value not listed,
                    // keeps the scale and may enlarge the picture.
                    scale = Math.Min(1f, scale);
                    break;
            }
            int width = (int)(picture.Width * scale), height = (int)(picture.Height * scale);
            return new Rectangle((area.Width - width) / 2, (area.Height - height) / 2, width, height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(this.BackgroundBrush, this.ClientRectangle);
            if (this.image == null)
                return;
            Slide slide = this.slides[this.current];
            Rectangle area = this.Fit(this.image.Size, this.ClientSize);
            // The share of TransitionTime that has passed, capped at 1; Math.Max keeps a zero
            // TransitionTime from dividing by zero.
            float progress = Math.Min(1f, (Environment.TickCount - this.started) / (float)Math.Max(1, slide.TransitionTime));
            if (this.previous != null && slide.ImageTransition == TransitionType.Fade && progress < 1f)
            {
                e.Graphics.DrawImage(this.previous, area);
                ImageAttributes attributes = new ImageAttributes();
                // Matrix33 scales the alpha channel, so the new picture is drawn at opacity equal
                // to progress over the previous one.
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = progress });
                e.Graphics.DrawImage(this.image, area, 0, 0, this.image.Width, this.image.Height, GraphicsUnit.Pixel, attributes);
            }
            else
                e.Graphics.DrawImage(this.image, area);
            if (!string.IsNullOrEmpty(slide.Text))
            {
                // A fading caption takes the same progress as its alpha: at progress 0.5 that is
                // 127.
                int alpha = slide.TextTransition == TransitionType.Fade ? (int)(255 * progress) : 255;
                // The caption's position is a fraction of the fitted picture's area, offset from
                // that area's corner.
                using (Brush brush = new SolidBrush(Color.FromArgb(alpha, slide.FontColor)))
                    e.Graphics.DrawString(slide.Text, slide.Font ?? this.Font, brush, area.X + slide.TextRelativePosition.X * area.Width, area.Y + slide.TextRelativePosition.Y * area.Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.timer != null)
                    this.timer.Dispose();
                if (this.image != null)
                    this.image.Dispose();
                if (this.previous != null)
                    this.previous.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
