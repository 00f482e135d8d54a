/*
 * Builds an empty report page: a grid of 26 auto-sized columns, with 30 rows in landscape or 48 in
 * portrait, and one blank TextBlock in every cell. The panel is then arranged at a fixed page size
 * for the chosen orientation. Any other orientation produces no rows, no cells and a zero size.
 */
using System.Printing;
using System.Windows;
using System.Windows.Controls;

namespace MELTELIO.SCADA.Client.Remote3.Ui
{
    public partial class reportPageTmpl
      : DockPanel
    {
        /// <summary>
        /// The column count is the same for both orientations.
        /// </summary>
        private const byte bCNT_COLUMNS = 26;
        /// <summary>
        /// Landscape has fewer rows than portrait because its page is shorter.
        /// </summary>
        private const byte bCNT_ROWS_LANDSCAPE = 30;
        private const byte bCNT_ROWS_PORTRAIT = 48;

        public reportPageTmpl
          (PageOrientation objPageOrientation)
        {
            InitializeComponent();

            for(int iCntColumns = 0;
              iCntColumns < bCNT_COLUMNS; iCntColumns++)
                GridContent.ColumnDefinitions.Add(
                  new ColumnDefinition
                  { Width = GridLength.Auto });

            // Stays 0 for any orientation other than Landscape or Portrait, which skips both row
            // loops below.
            byte bCntRows = 0;

            switch(objPageOrientation)
            {
                case PageOrientation.Landscape:
                    bCntRows = bCNT_ROWS_LANDSCAPE;
                    break;
                case PageOrientation.Portrait:
                    bCntRows = bCNT_ROWS_PORTRAIT;
                    break;
            }

            for(int iCntRows = 0; iCntRows < bCntRows;
              iCntRows++)
                GridContent.RowDefinitions.Add(new RowDefinition
                  { Height = GridLength.Auto });

            // Fills every cell with an empty TextBlock addressed by row and column. Landscape
            // gives 30 × 26 = 780 blocks, portrait gives 48 × 26 = 1248.
            for(int iRow = 0; iRow < bCntRows; iRow++)
            {
                for(int iColumn = 0; iColumn < bCNT_COLUMNS;
                  iColumn++)
                {
                    TextBlock txtBlock = new TextBlock();
                    Grid.SetColumn(txtBlock, iColumn);
                    Grid.SetRow(txtBlock, iRow);
                    GridContent.Children.Add(txtBlock);
                }
            }

            Size objSize;

            switch(objPageOrientation)
            {
                case PageOrientation.Landscape:
                    // The landscape size is the portrait size with width and height swapped.
                    objSize = new Size(1122.51968503937,
                      793.7007874015748);
                    break;
                case PageOrientation.Portrait:
                    objSize = new Size(793.7007874015748,
                      1122.51968503937);
                    break;
                default:
                    // Any other orientation gets a 0 by 0 size.
                    objSize = new Size(0, 0);
                    break;
            }

            // Lays out the panel at the origin with the chosen page size, right inside the
            // constructor.
            this.Arrange(new Rect(objSize));
        }
    }
}
