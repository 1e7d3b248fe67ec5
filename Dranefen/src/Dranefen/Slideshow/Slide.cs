using System.Drawing;

namespace Dranefen.Slideshow
{
    /// <summary>
    /// One picture of a slideshow, with an optional caption.
    /// </summary>
    public class Slide
    {
        /// <summary>How long the slide shows, transition included (ms).</summary>
        public int Time;

        /// <summary>How long the slide takes to come in (ms).</summary>
        public int TransitionTime;

        public string ImagePath;

        public string Text;

        public Font Font;

        /// <summary>Where the caption starts, as fractions of the stage's width and height.</summary>
        public PointF TextRelativePosition;

        public Color FontColor;

        internal TransitionType ImageTransition;

        internal TransitionType TextTransition;

        public void SetImageTransitionType(TransitionType type)
        {
            this.ImageTransition = type;
        }

        public void SetTextTransitionType(TransitionType type)
        {
            this.TextTransition = type;
        }
    }
}
