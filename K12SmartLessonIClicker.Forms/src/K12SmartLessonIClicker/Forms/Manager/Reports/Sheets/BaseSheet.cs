/*
 * Provides layout helpers for the report sheets. Subclasses write rows through protected methods
 * that add mStartRow to each relative row, merge cell ranges over an eight-column grid and apply
 * one of three lazily created cell styles. GetRow and GetCell create a row or cell only when it is
 * missing, so several helpers can touch the same row and earlier values stay in place. Each style
 * is created once per instance on first use and then reused, so changing a returned style changes
 * every cell that already has it.
 */
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;

namespace K12SmartLessonIClicker.Forms.Manager.Reports.Sheets
{
    public abstract class BaseSheet
    {
        /// <summary>
        /// Target sheet; its Workbook also supplies the styles and fonts created below.
        /// </summary>
        protected ISheet mSheet;
        /// <summary>
        /// Offset added by the row-based helpers, so a subclass can number its rows from zero and
        /// still be placed lower on the sheet; it stays 0 under the single-argument constructor.
        /// </summary>
        protected int mStartRow;

        /// <summary>
        /// Cached styles, created on first request by the matching Get...Style method and then
        /// shared by every cell that receives them.
        /// </summary>
        ICellStyle mDefaultCellStyle;
        ICellStyle mHeaderCellStyle;
        ICellStyle mRowCellStyle;
        /// <summary>
        /// Leaves the sheet's column widths as they are and mStartRow at 0.
        /// </summary>
        public BaseSheet(ISheet sheet)
        {
            mSheet = sheet;
        }

        /// <summary>
        /// A call with only a sheet binds to the constructor above, so this one runs only when
        /// startRow is passed. It also sets columns 0–7 to 2560 units, which NPOI measures in 1/256
        /// of a character width, giving about 10 characters each.
        /// </summary>
        public BaseSheet(ISheet sheet, int startRow = 0)
        {
            mSheet = sheet;
            mStartRow = startRow;

            for (int i = 0; i < 8; i++)
            {
                sheet.SetColumnWidth(i, 2560);
            }
        }

        /// <summary>
        /// 设置title所在的列
        /// </summary>
        /// <param name="row"></param>
        /// <param name="value"></param>
        /// <param name="maxColumn"></param>
        protected void SetTitleColumn(int row, string value, int maxColumn = 7)
        {
            int r = row + mStartRow;
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 0, maxColumn));

            IRow _row = GetRow(r);
            var _col = GetCell(_row, 0);
            SetHeaderCellstyle(_row, 0, maxColumn);


            var text = value;
            _col.SetCellValue(text);
        }

        /// <summary>
        /// 设置8列的内容
        /// </summary>
        /// <param name="row"></param>
        /// <param name="value"></param>
        protected void Set8Column(int row, string value)
        {
            int r = row + mStartRow;
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 0, 7));
            IRow _row = GetRow(r);
            var _col = GetCell(_row, 0);
            SetCellstyle(_row, 0, 7);
            var text = value;
            _col.SetCellValue(text);
        }

        /// <summary>
        /// 设置四列的内容
        /// </summary>
        /// <param name="row"></param>
        /// <param name="values">有且仅有2个内容</param>
        protected void Set4Column(int row, List<string> values)
        {
            int r = row + mStartRow;
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 0, 3));
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 4, 7));
            var sheetRow = GetRow(r);
            for (int colin = 0; colin < 2; colin++)
            {
                var _col = GetCell(sheetRow, colin * 4);
                // For colin 1 this styles columns 4 to 7, covering every cell of the second merge.
                SetCellstyle(sheetRow, colin * 4, (colin + 1) * 4 - 1);
                _col.SetCellValue(values[colin]);
            }
        }

        /// <summary>
        /// 设置2列的内容
        /// </summary>
        /// <param name="row"></param>
        /// <param name="values">有且仅有4个内容</param>
        protected void Set2Column(int row, List<string> values)
        {
            int r = row + mStartRow;
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 0, 1));
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 2, 3));
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 4, 5));
            mSheet.AddMergedRegion(new CellRangeAddress(r, r, 6, 7));
            var sheetRow = GetRow(r);
            for (int colin = 0; colin < 4; colin++)
            {
                var _col = GetCell(sheetRow, colin * 2);
                SetCellstyle(sheetRow,colin*2, (colin + 1) * 2 - 1);
                _col.SetCellValue(values[colin]);
            }
        }

        /// <summary>
        /// Writes values[0..7] into eight unmerged, styled cells of the offset row; any values
        /// after the eighth are ignored.
        /// </summary>
        protected void SetColumns(int row, List<string> values)
        {
            int r = row+mStartRow;
            var sheetRow = GetRow(r);
            for (int colin = 0; colin < 8; colin++)
            {
                var _col = GetCell(sheetRow, colin);
                SetCellstyle(sheetRow,colin, colin);
                _col.SetCellValue(values[colin]);
            }
        }

        /// <summary>
        /// Writes into a row the caller already holds, without adding mStartRow or applying any
        /// style; callers that use it add borders separately.
        /// </summary>
        protected void SetColumn(IRow row, int column, string content)
        {
            var _col = GetCell(row, column);
            _col.SetCellValue(content);
        }

        /// <summary>
        /// 设置单列跨行的内容，并居中显示
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="content"></param>
        protected void SetRowContent(int startRow, int endRow, string content)
        {
            startRow += mStartRow;
            endRow += mStartRow;
            mSheet.AddMergedRegion(new CellRangeAddress(startRow, endRow, 0, 0));
            IRow _row = GetRow(startRow);
            var _col =GetCell(_row, 0);
            _col.SetCellValue(content);
            
            SetRowCellstyle(_col,startRow,endRow);
        }

        /// <summary>
        /// Applies the shared default style to columns startIndex..endIndex inclusive, creating
        /// missing cells, and returns that style.
        /// </summary>
        protected ICellStyle SetCellstyle(IRow sheetRow,int startIndex,int endIndex)
        {
            var cellStyle = GetCellStyle();
            for (int colin = startIndex; colin <= endIndex; colin++)
            {
                var _col = GetCell(sheetRow, colin);
                _col.CellStyle = cellStyle;
            }
            return cellStyle;
        }

        /// <summary>
        /// Styles firstCell, then column 0 of each later row up to endRowIndex. The indices must
        /// already include mStartRow, as SetRowContent passes them.
        /// </summary>
        protected ICellStyle SetRowCellstyle(ICell firstCell, int startRowIndex, int endRowIndex)
        {
            var cellStyle = GetRowCellStyle();
            firstCell.CellStyle = cellStyle;
            for (int rowin = startRowIndex + 1; rowin <= endRowIndex; rowin++)
            {
                var _row = GetRow(rowin);
                var __col = GetCell(_row, 0);
                __col.CellStyle = cellStyle;
            }
            return cellStyle;
        }

        /// <summary>
        /// Runs the same loop as SetCellstyle but with the header style.
        /// </summary>
        protected ICellStyle SetHeaderCellstyle(IRow sheetRow, int startIndex, int endIndex)
        {
            var cellStyle = GetHeaderCellStyle();
            for (int colin = startIndex; colin <= endIndex; colin++)
            {
                var _col = GetCell(sheetRow, colin);
                _col.CellStyle = cellStyle;
            }
            return cellStyle;
        }

        /// <summary>
        /// 获取单元格样式
        /// </summary>
        /// <returns></returns>
        protected virtual ICellStyle GetCellStyle()
        {
            if (mDefaultCellStyle == null)
            {
                IWorkbook wk = mSheet.Workbook;
                mDefaultCellStyle = wk.CreateCellStyle();
                mDefaultCellStyle.Alignment = HorizontalAlignment.Center;
                mDefaultCellStyle.VerticalAlignment = VerticalAlignment.Center;
                mDefaultCellStyle.BorderBottom = mDefaultCellStyle.BorderLeft =
                 mDefaultCellStyle.BorderRight = mDefaultCellStyle.BorderTop = BorderStyle.Thin;
                mDefaultCellStyle.BottomBorderColor = mDefaultCellStyle.LeftBorderColor =
                    mDefaultCellStyle.RightBorderColor = mDefaultCellStyle.TopBorderColor = 23;
            }
            return mDefaultCellStyle;
        }

        /// <summary>
        /// Builds the same style as the default plus text wrapping, for the vertically merged
        /// cells.
        /// </summary>
        protected ICellStyle GetRowCellStyle()
        {
            if (mRowCellStyle == null)
            {
                IWorkbook wk = mSheet.Workbook;
                mRowCellStyle = wk.CreateCellStyle();
                mRowCellStyle.Alignment = HorizontalAlignment.Center;
                mRowCellStyle.VerticalAlignment = VerticalAlignment.Center;
                mRowCellStyle.BorderBottom = mRowCellStyle.BorderLeft =
                 mRowCellStyle.BorderRight = mRowCellStyle.BorderTop = BorderStyle.Thin;
                mRowCellStyle.BottomBorderColor = mRowCellStyle.LeftBorderColor =
                    mRowCellStyle.RightBorderColor = mRowCellStyle.TopBorderColor = 23;
                mRowCellStyle.WrapText = true;
            }
            return mRowCellStyle;
        }

        /// <summary>
        /// Builds a bordered, centred style with its own bold font. Boldweight 700 is the bold
        /// weight, and FontHeight is in twentieths of a point, so 16*16 = 256 gives 12.8 points.
        /// </summary>
        protected ICellStyle GetHeaderCellStyle()
        {
            if (mHeaderCellStyle == null)
            {
                IWorkbook wk = mSheet.Workbook;
                mHeaderCellStyle = wk.CreateCellStyle();
                mHeaderCellStyle.Alignment = HorizontalAlignment.Center;
                mHeaderCellStyle.VerticalAlignment = VerticalAlignment.Center;
                mHeaderCellStyle.BorderBottom = mHeaderCellStyle.BorderLeft =
                 mHeaderCellStyle.BorderRight = mHeaderCellStyle.BorderTop = BorderStyle.Thin;
                mHeaderCellStyle.BottomBorderColor = mHeaderCellStyle.LeftBorderColor =
                    mHeaderCellStyle.RightBorderColor = mHeaderCellStyle.TopBorderColor = 23;
                IFont font = mSheet.Workbook.CreateFont();
                font.Boldweight = 700;
                font.FontHeight = 16*16;
                mHeaderCellStyle.SetFont(font);
            }
            return mHeaderCellStyle;
        }

        /// <summary>
        /// Returns the existing row at this absolute index or creates it, so cells written earlier
        /// on that row stay in place.
        /// </summary>
        protected IRow GetRow(int rowIndex)
        {
            var row = mSheet.GetRow(rowIndex);

            if (row == null)
            {
                row = mSheet.CreateRow(rowIndex);
            }

            return row;
        }

        /// <summary>
        /// Returns the existing cell or creates it, so a value or style set earlier is kept.
        /// </summary>
        protected ICell GetCell(IRow row, int column)
        {
            var cell = row.GetCell(column);
            if (cell == null)
            {
                cell = row.CreateCell(column);
            }

            return cell;
        }

    }
}
