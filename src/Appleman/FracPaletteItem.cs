/*
 * Pairs a palette color with a count. Given null, the copy constructor keeps the defaults:
 * Color.Empty and zero.
 */
namespace Galdanor.Appleman {
  using System.Drawing;

  internal class FracPaletteItem {
    public FracPaletteItem(Color col, int count) {
      Color = col;
      Count = count;
    }

    public FracPaletteItem(FracPaletteItem x) {
      if (x == null) {
        return;
      }
      Color = x.Color;
      Count = x.Count;
    }

    public Color Color { get; set; }

    public int Count { get; set; }
  }
}
