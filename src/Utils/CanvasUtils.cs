using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace AmnesiaOfWho.Utils
{
    public static class CanvasUtils
    {
        private static readonly Random randomizer = new Random();

        /// <summary>
        /// Deals the children's Canvas.Left and Canvas.Top positions out again in random order, so
        /// that every position is used once.
        /// </summary>
        public static void Shuffle(Canvas canvas)
        {
            List<Point> positions = new List<Point>();
            foreach (UIElement child in canvas.Children)
                positions.Add(new Point(Canvas.GetLeft(child), Canvas.GetTop(child)));

            foreach (UIElement child in canvas.Children)
            {
                Int32 index = randomizer.Next(positions.Count);
                Canvas.SetLeft(child, positions[index].X);
                Canvas.SetTop(child, positions[index].Y);
                positions.RemoveAt(index);
            }
        }
    }
}
