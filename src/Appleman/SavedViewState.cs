namespace Galdanor.Appleman {
  /// <summary>
  /// One undo or redo entry of FracDrawControl; Name labels the step in buttons and menus.
  /// </summary>
  internal class SavedViewState {
    public string Name { get; set; }

    public FracPaletteData Palette { get; set; }

    public double XCenter { get; set; }

    public double YCenter { get; set; }

    public double TileSize { get; set; }

    public int MaxDeep { get; set; }
  }
}
