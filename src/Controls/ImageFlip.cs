/*
 * Shows two images on the faces of a flip panel and flips it when clicked. The constructor loads a
 * vertical-rotation theme as the control's own resources, applies its style and puts a new Image
 * on each face. The image and source properties read and write those faces. A click flips a panel
 * at rest, or one mid-rotation only when CanStopFlipping is true, and is always marked handled.
 */
using System;
using FlipPanel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

namespace AmnesiaOfWho.Controls
{
    public class ImageFlip : FlipPanel.FlipPanel
    {
        public ImageFlip()
        {
            // Prepare and apply custom style (in WP7)
            Uri rd_uri = new Uri("/FlipPanel;component/Themes/RotateVerticalTheme.xaml", UriKind.Relative);
            this.Resources = new ResourceDictionary() { Source = rd_uri };
            // The style is looked up by key in the dictionary set on the line above, so this must
            // come after it.
            this.Style = (Style)this.Resources["FlipPanel_RotateVerticalStyle"];

            // Set the pointer type
            this.Cursor = Cursors.Hand;

            // Setup image controls
            this.FrontContent = new Image();
            this.BackContent = new Image();

            this.MouseLeftButtonDown += (ImageFlip_MouseLeftButtonDown);
        }

        // Easy access to inner images
        public Image FrontImage
        {
            // Throws InvalidCastException if FrontContent is later replaced by something other
            // than an Image.
            get { return (Image)this.FrontContent; }
        }

        public Image BackImage
        {
            get { return (Image)this.BackContent; }
        }

        // Easy access to images themselves
        public ImageSource FrontImageSource
        {
            get { return this.FrontImage.Source; }
            set { this.FrontImage.Source = value; }
        }

        public ImageSource BackImageSource
        {
            get { return this.BackImage.Source; }
            set { this.BackImage.Source = value; }
        }

        // To enable user block when panel is rotating
        public static readonly DependencyProperty CanStopFlippingProperty =
            DependencyProperty.Register("CanStopFlipping",
                                        typeof(Boolean),
                                        typeof(ImageFlip),
                                        new PropertyMetadata(true));

        public Boolean CanStopFlipping
        {
            get { return (Boolean)this.GetValue(CanStopFlippingProperty); }
            set { this.SetValue(CanStopFlippingProperty, value); }
        }

        public const Boolean DEFAULT_CAN_STOP_FLIPPING = true;

        public const String PROPERTY_CAN_STOP_FLIPPING = "CanStopFlipping";

        protected void ImageFlip_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // While a rotation is running, a click is ignored unless CanStopFlipping is true,
            // which is its default.
            if (CanStopFlipping || !this.IsFlipping)
                this.DoFlip();

            e.Handled = true;
        }
    }
}
