/*
 * Gives each named chart feature a string constant, and nameof makes every value the same text as
 * its constant's name.
 */
namespace BaseScopeChart
{
    public static class BaseFeatureNameConstants
    {
        /// <summary>
        /// DragZoomPop holds the text "DragZoomPop". Renaming a constant changes its value too, so
        /// any stored or compared copy of the old text stops matching.
        /// </summary>
        public const string DragZoomPop = nameof(DragZoomPop);
        public const string SaveImgBtn = nameof(SaveImgBtn);
        public const string CopyToClipBoardBtn = nameof(CopyToClipBoardBtn);
        public const string LegendDisplayBtn = nameof(LegendDisplayBtn);
        public const string ImportFigureDataBtn = nameof(ImportFigureDataBtn);
        public const string ExportFigureDataBtn = nameof(ExportFigureDataBtn);
        public const string ImportConfigBtn = nameof(ImportConfigBtn);
        public const string ExportConfigBtn = nameof(ExportConfigBtn);
        public const string ReverseYAxesBtn = nameof(ReverseYAxesBtn);
        public const string GridLinesDisplayPop = nameof(GridLinesDisplayPop);
        public const string VerticalStackTraceBtn = nameof(VerticalStackTraceBtn);
        public const string RestorePlotBtn = nameof(RestorePlotBtn);
        public const string ClearTraceDataBtn = nameof(ClearTraceDataBtn);
        public const string SingleMovableBtn = nameof(SingleMovableBtn);
        public const string DoubleMovableBtn = nameof(DoubleMovableBtn);
    }

}
