/*
 * Builds one of five hard-coded layouts of Cell objects, each 12 rows by 24 columns, chosen by the
 * map number given to the constructor. Each cell gets a screen position from its row, its column
 * and a scale factor. The constructor only stores the map number, the ContentManager and the
 * scale; nothing is built until makeGrid dispatches to the matching setUpMap method, which
 * allocates and fills gameGrid. Each setUpMap method walks the cells row by row and uses fixed
 * column lists to choose between a Cell constructor taking three flags and one taking one of four
 * short corner strings. getCells hands back the filled array, so makeGrid has to be called first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace FastFastLaserLaser3 {
    /// <summary>
    /// Holds the cell array for a single map; a Grid stays bound to one map number for its life
    /// because methodDeterminant is set only in the constructor.
    /// </summary>
    public class Grid {

        /// <summary>
        /// Scratch position reused for every cell while a map is built. Vector2 is a struct, so
        /// each Cell constructor receives the coordinates as they stand at that moment, and later
        /// writes to this field do not move cells already created.
        /// </summary>
        private Vector2 cellPosition;
        /// <summary>
        /// Base cell size in pixels before scaling: xScale spaces columns horizontally and yScale
        /// spaces rows vertically, each multiplied by scaler.
        /// </summary>
        int xScale = 64, yScale = 64;
        /// <summary>
        /// Passed unchanged to every Cell created by the setUpMap methods.
        /// </summary>
        ContentManager content;
        /// <summary>
        /// Indexed [row, column] with 12 rows and 24 columns. It stays null until makeGrid runs
        /// with a map number from 1 to 5, and each such call replaces it with a fresh array.
        /// </summary>
        private Cell[,] gameGrid;
        /// <summary>
        /// Multiplies both the column and the row spacing; for example a value of 0.5 turns the
        /// 64-pixel step into 32 pixels, while the fixed margins stay unscaled.
        /// </summary>
        float scaler;
        /// <summary>
        /// The map number; makeGrid uses it to pick the setUpMap method, and it is also passed to
        /// each Cell as its last constructor argument.
        /// </summary>
        private int methodDeterminant;
        /// <summary>
        /// Corner strings handed to the second Cell constructor; each cell built with that
        /// constructor gets exactly one of these four values.
        /// </summary>
        private String dr = "dr", ur = "ur", dl = "dl", ul = "ul";

        /// <summary>
        /// Only stores its arguments; no cells exist until makeGrid is called.
        /// </summary>
        public Grid(int mapID,  ContentManager content, float mapScale) {
            methodDeterminant = mapID;
            // The this. qualifier is needed here because the parameter named content hides the
            // field of the same name; in the setUpMap methods plain content and this.content refer
            // to the same field.
            this.content = content;
            this.scaler = mapScale;      
        }

        /// <summary>
        /// Must run before getCells returns anything useful; each call with a valid map number
        /// rebuilds the whole array from scratch.
        /// </summary>
        public void makeGrid() {
            // Map numbers 1 to 5 each select one fixed layout; the array shape and position
            // formula are the same for all five, and only the per-cell choices differ.
            switch (methodDeterminant) {
                case 1:
                    setUpMap1();
                    break;
                case 2:
                    setUpMap2();
                    break;
                case 3:
                    setUpMap3();
                    break;
                case 4:
                    setUpMap4();
                    break;
                case 5:
                    setUpMap5();
                    break;
                // Any other map number only writes a console message and leaves gameGrid
                // untouched. Since the number cannot change after construction, such a Grid keeps
                // a null array and getCells returns null.
                default:
                    Console.WriteLine("how'd you manage to do that?");
                    break;

            }
        }

        /// <summary>
        /// Builds layout 1. Every setUpMap method has the same shape: allocate a new array, loop
        /// over all 288 cells, compute the position, pick a constructor from the row's column
        /// lists, then set row and column.
        /// </summary>
        private void setUpMap1() {
            // A new array is allocated here, so a repeated makeGrid call discards the previous
            // cells instead of reusing them.
            gameGrid = new Cell[12, 24];
            // xx is the row index (first array dimension, 0 to 11) and yy the column index (second
            // dimension, 0 to 23), so the outer loop fills one full row at a time.
            for (int xx = 0; xx < 12; xx++) {
                for (int yy = 0; yy < 24; yy++) {


                    // Columns advance to the right from a fixed 192-pixel left margin. With scaler
                    // 1, column 3 lands at 3 * 64 * 1 + 192 = 384; with scaler 0.5 it lands at 3 *
                    // 32 + 192 = 288.
                    cellPosition.X = yy * xScale * scaler + 192;
                    // Rows advance downward from a fixed offset of 108 + 96 = 204 pixels. With
                    // scaler 1, row 2 lands at 2 * 64 + 204 = 332; as with X, the offset is not
                    // scaled.
                    cellPosition.Y = xx * yScale * scaler + 108f + 96f;

                    // Each case must assign gameGrid[xx, yy] for every column it can receive. The
                    // row and column assignments after the switch dereference the cell and would
                    // throw a NullReferenceException on any gap.
                    switch (xx) {
                        case 0:
                            // Branches are tested in order and the first match wins, so a column
                            // in an earlier list never reaches a corner test. The single | is the
                            // non-short-circuit OR on bools, and with plain comparisons it gives
                            // the same result as ||. In this row "ur" goes to columns 5, 10 and
                            // 23, "ul" goes to 3, 8 and 14, and the final branch catches 1, 2, 6,
                            // 7, 11, 12 and 13.
                            if (yy == 0 | yy == 4 | yy == 9 | (yy >= 15 && yy <= 22))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 5 | yy == 10 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 3 | yy == 8 | yy == 14)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, content, xx, yy, methodDeterminant);
                            break;
                        case 1:
                            // Rows with no corner cells use just two three-flag variants: the
                            // listed columns get (false, false, true) and every other column gets
                            // (false, true, false).
                            if (yy == 0 | yy == 3 | yy == 5 | yy == 8 | yy == 10 | yy == 14 | yy == 17 | yy == 19 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 2:
                            if ((yy >= 0 && yy <= 5) | (yy >= 8 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 3:
                            // Same column list as row 1 except that column 13 takes the place of
                            // column 14.
                            if (yy == 0 | yy == 3 | yy == 5 | yy == 8 | yy == 10 | yy == 13 | yy == 17 | yy == 19 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 4:
                            // Columns 1, 2, 6 to 9 and 14 to 22 take the first branch, "dl" goes
                            // to 0, 5 and 13, and "dr" goes to 3, 10 and 23, leaving columns 4, 11
                            // and 12 for the final branch.
                            if (yy == 1 | yy == 2 | yy == 6 | yy == 7 | yy == 8 | yy == 9 | (yy >= 14 && yy <= 22))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 0 | yy == 5 | yy == 13)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 3 | yy == 10 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 5:
                            // Rows 5 and 6 use identical lists, so the same four columns, 2, 8, 15
                            // and 21, get (false, false, true) in both rows.
                            if (yy == 2 | yy == 8 | yy == 15 | yy == 21)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 6:
                            if (yy == 2 | yy == 8 | yy == 15 | yy == 21)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 7:
                            // Mixing || and | gives the same result here because neither side has
                            // side effects. Columns 1 to 9, 14 to 16 and 20 to 23 match first,
                            // "ul" takes 0, 13 and 19, "ur" takes 10 and 17, and only 11, 12 and
                            // 18 reach the final branch.
                            if ((yy >= 1 && yy <= 9) || (yy == 14 | yy == 15 | yy == 16 | yy == 20 | yy == 21 | yy == 22 | yy == 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 0 | yy == 13 | yy == 19)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else if (yy == 10 | yy == 17)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 8:
                            if (yy == 0 | yy == 2 | yy == 6 | yy == 8 | yy == 10 | yy == 13 | yy == 15 | yy == 17 | yy == 18 | yy == 19 | yy == 21 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 9:
                            // Column 21 is left out of the first list, which lets it reach the
                            // single "dr" branch; columns 1, 3, 4, 5, 14, 16, 18 and 22 fall
                            // through to the last branch.
                            if (yy == 0 | yy == 2 | (yy >= 6 && yy <= 13) | yy == 15 | yy == 17 | yy == 19 | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 21)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 10:
                            // Matches row 8's list except that column 21 is absent, so column 21
                            // gets (false, true, false) in this row.
                            if (yy == 0 | yy == 2 | yy == 6 | yy == 8 | yy == 10 | yy == 13 | yy == 15 | yy == 17 | yy == 18 | yy == 19 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 11:
                            // "dr" goes to columns 6, 10, 17 and 23 and "dl" to columns 0, 8 and
                            // 19, the most corner cells in any row of layout 1; columns 7, 11, 12
                            // and 18 get (false, true, false).
                            if ((yy >= 1 && yy <= 5) | yy == 9 | (yy >= 13 && yy <= 16) | yy == 20 | yy == 21 | yy == 22)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 6 | yy == 10 | yy == 17 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else if (yy == 0 | yy == 8 | yy == 19)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                    }
                    // Sets the cell's row and column fields from the loop indices once the cell
                    // exists, whichever branch created it.
                    gameGrid[xx, yy].row = xx;
                    gameGrid[xx, yy].column = yy;
                }
            }
        }

        /// <summary>
        /// Builds layout 2 with the same loop, array size and position formula as layout 1.
        /// </summary>
        private void setUpMap2() {
            gameGrid = new Cell[12, 24];
            for (int xx = 0; xx < 12; xx++) {
                for (int yy = 0; yy < 24; yy++) {


                    cellPosition.X = yy * xScale * scaler + 192;
                    cellPosition.Y = xx * yScale * scaler + 108f + 96f;

                    switch (xx) {
                        case 0:
                            // Columns 1, 2 and 9 to 23 take the first branch, "ur" goes to column
                            // 3, "ul" goes to columns 0 and 8, and columns 4 to 7 fall through to
                            // (false, true, false).
                            if (yy == 1 | yy == 2 | (yy >= 9 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 3)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 0 | yy == 8)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, content, xx, yy, methodDeterminant);
                            break;
                        case 1:
                            if (yy == 0 | yy == 3 | yy == 8 | yy == 11 | yy == 15 | yy == 21)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 2:
                            // The two tests together cover columns 0 to 23 exactly, so this row
                            // has no final else; narrowing either test would leave a null cell for
                            // the row assignment after the switch.
                            if (yy >= 0 && yy <= 22)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            break;
                        case 3:
                            if (yy == 0 | yy == 3 | yy == 8 | yy == 11 | yy == 15 | yy == 21 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 4:
                            // Rows 3 and 4 share one list, which is row 1's list with column 23
                            // added.
                            if (yy == 0 | yy == 3 | yy == 8 | yy == 11 | yy == 15 | yy == 21 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 5:
                            // Because | binds tighter than &&, this condition reads as yy >= 1 &&
                            // (yy <= 5 | (yy >= 8 && yy <= 18) | yy == 21 | yy == 23). Over
                            // columns 0 to 23 it selects 1 to 5, 8 to 18, 21 and 23. Column 0 then
                            // moves on to "dl", 6 and 19 get "ur", and 7, 20 and 22 reach the
                            // final branch.
                            if (yy >= 1 && yy <= 5 | (yy >= 8 && yy <= 18) | yy == 21 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 0)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 19 | yy == 6)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 6:
                            if (yy == 3 | yy == 6 | yy == 8 | yy == 11 | yy == 15 | yy == 19 | yy == 21 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 7:
                            // Columns 0 to 2, 7, 12 to 14 and 20 to 23 match first, "dr" takes 3,
                            // 8 and 15, and "dl" takes 6, 11 and 19; columns 4, 5, 9, 10, 16, 17
                            // and 18 fall through.
                            if ((yy >= 0 && yy <= 2) | yy == 7 | yy == 12 | yy == 13 | yy == 14 | yy == 20 | yy == 21 | yy == 22 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 3 | yy == 8 | yy == 15)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else if (yy == 6 | yy == 11 | yy == 19)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 8:
                            if (yy == 0 | yy == 7 | yy == 13 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 9:
                            // "ur" lands on 3, 9, 15 and 21 and "ul" on 6, 12 and 18, repeating
                            // every six columns; 4, 5, 10, 11, 16, 17 and 22 reach the final
                            // branch.
                            if (yy == 0 | yy == 1 | yy == 2 | yy == 7 | yy == 8 | yy == 13 | yy == 14 | yy == 19 | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 3 | yy == 9 | yy == 15 | yy == 21)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 6 | yy == 12 | yy == 18)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 10:
                            // Every third column from 0 to 21, plus column 23, gets (false, false,
                            // true).
                            if (yy == 0 | yy == 3 | yy == 6 | yy == 9 | yy == 12 | yy == 15 | yy == 18 | yy == 21 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 11:
                            // This row reverses the usual pairing: the listed columns get (false,
                            // true, false) and the final else gives (false, false, true) to the
                            // rest, here columns 0, 4, 5, 10, 11, 16, 17, 22 and 23. "dl" falls on
                            // 3, 9, 15 and 21, and "dr" on 6, 12 and 18.
                            if (yy == 1 | yy == 2 | yy == 7 | yy == 8 | yy == 13 | yy == 14 | yy == 19 | yy == 20)
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 3 | yy == 9 | yy == 15 | yy == 21)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 6 | yy == 12 | yy == 18)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                    }
                    gameGrid[xx, yy].row = xx;
                    gameGrid[xx, yy].column = yy;
                }
            }
        }

        /// <summary>
        /// Builds layout 3. Its three-flag cells are only ever (false, false, true) or (true,
        /// false, false); no cell in this layout gets (false, true, false).
        /// </summary>
        private void setUpMap3() {
            gameGrid = new Cell[12, 24];
            for (int xx = 0; xx < 12; xx++) {
                for (int yy = 0; yy < 24; yy++) {


                    cellPosition.X = yy * xScale * scaler + 192;
                    cellPosition.Y = xx * yScale * scaler + 108f + 96f;

                    switch (xx) {
                        case 0:
                            // Only the two end columns take corner strings, "ul" at 0 and "ur" at
                            // 23; every column between them gets (false, false, true).
                            if (yy == 0) {
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);

                            } else if (yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 1:
                            // In this row the final branch gives (true, false, false), so only
                            // columns 0, 7, 16 and 23 get (false, false, true).
                            if (yy == 0 | yy == 7 | yy == 16 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 2:
                            if (yy == 0 | yy == 8 | yy == 9 | yy == 10 | yy == 11 | yy == 12 | yy == 13 | yy == 14 | yy == 15 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 7)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 16)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 3:
                            // Here the corner tests come first, so columns 6 ("ur") and 17 ("ul")
                            // are settled before the (true, false, false) list; columns 0 to 5,
                            // 10, 13 and 18 to 23 are in neither group and get (false, false,
                            // true).
                            if (yy == 6)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 17)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else if (yy == 7 | yy == 8 | yy == 9 | yy == 11 | yy == 12 | yy == 14 | yy == 15 | yy == 16)
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 4:
                            // The listed columns get (true, false, false) and every other column
                            // gets (false, false, true), the reverse of the pairing in row 5
                            // below.
                            if (yy == 1 | yy == 2 | yy == 4 | yy == 5 | yy == 11 | yy == 12 | yy == 18 | yy == 19 | yy == 21 | yy == 22)
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 5:
                            if (yy == 0 | yy == 3 | yy == 6 | yy == 10 | yy == 13 | yy == 17 | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 6:
                            // "dl" goes to columns 6 and 17 and "dr" to 20 before the (true,
                            // false, false) list is checked; column 16 is in that list, so it
                            // differs from column 17 next to it.
                            if (yy == 6 | yy == 17)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 20)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else if (yy == 1 | yy == 2 | yy == 4 | yy == 5 | yy == 16 | yy == 21 | yy == 22)
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 7:
                            if (yy == 0 | yy == 3 | yy == 10 | yy == 15 | yy == 18 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 8:
                            if (yy == 6)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 13)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else if (yy == 7 | yy == 8 | yy == 9 | yy == 11 | yy == 12)
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 9:
                            if (yy == 1 | yy == 2 | yy == 3 | yy == 4 | yy == 5 | yy == 14 | yy == 16 | yy == 17 | yy == 19 | yy == 20 | yy == 21 | yy == 22)
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 10:
                            if (yy == 0 | yy == 6 | yy == 10 | yy == 13 | yy == 15 | yy == 18 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 11:
                            // Checked in this order: "dl" at 0 and 13, then (true, false, false)
                            // at 11 and 12, then "dr" at 10 and 23; all remaining columns get
                            // (false, false, true).
                            if (yy == 0 | yy == 13)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 12 | yy == 11)
                                gameGrid[xx, yy] = new Cell(true, false, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 10 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                    }
                    gameGrid[xx, yy].row = xx;
                    gameGrid[xx, yy].column = yy;
                }
            }
        }

        /// <summary>
        /// Builds layout 4 with the same structure as layouts 1 and 2.
        /// </summary>
        private void setUpMap4() {
            gameGrid = new Cell[12, 24];
            for (int xx = 0; xx < 12; xx++) {
                for (int yy = 0; yy < 24; yy++) {


                    cellPosition.X = yy * xScale * scaler + 192;
                    cellPosition.Y = xx * yScale * scaler + 108f + 96f;

                    switch (xx) {
                        case 0:
                            // Columns 1 to 10 and 15 to 23 match first, "ur" goes to 11, and "ul"
                            // goes to 0 and 14, leaving 12 and 13 for the final branch.
                            if ((yy >= 1 && yy <= 10) | (yy >= 15 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 11)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 0 | yy == 14)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, content, xx, yy, methodDeterminant);
                            break;
                        case 1:
                            if (yy == 0 | yy == 2 | yy == 4 | yy == 11 | yy == 14 | yy == 20 | yy == 22)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 2:
                            // Columns 0, 2, 4 and 7 to 23 match first and "ul" takes column 6, so
                            // columns 1, 3 and 5 reach the final branch.
                            if (yy == 0 | yy == 2 | yy == 4 | (yy >= 7 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 6)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 3:
                            // Same list as row 1 with column 6 added.
                            if (yy == 0 | yy == 2 | yy == 4 | yy == 6 | yy == 11 | yy == 14 | yy == 20 | yy == 22)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 4:
                            // Columns 0 to 6, 9 to 16 and 20 to 23 match first, "ur" takes 17 and
                            // "ul" takes 8, so only 7, 18 and 19 reach the braced final branch.
                            if (yy == 0 | yy == 1 | yy == 2 | yy == 3 | yy == 4 | yy == 5 | yy == 6 | (yy >= 9 && yy <= 16) | (yy >= 20 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 17)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 8)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else {
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            }
                            break;
                        case 5:
                            if (yy == 0 | yy == 2 | yy == 4 | yy == 6 | yy == 8 | yy == 11 | yy == 14 | yy == 17 | yy == 20 | yy == 22)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 6:
                            if (yy == 0 | yy == 2 | yy == 4 | yy == 6 | yy == 8 | (yy >= 11 && yy <= 14) | yy == 17 | (yy >= 20 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 15)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 10)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 7:
                            // As in the last row of layout 2, the pairing is reversed: columns 11
                            // to 14, 21 and 23 get (false, true, false) and every other column
                            // gets (false, false, true).
                            if ((yy >= 11 && yy <= 14) | yy == 21 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 8:
                            if (yy == 0 | yy == 2 | yy == 4 | yy == 6 | yy == 8 | yy == 10 | yy == 15 | yy == 17 | yy == 20 | yy == 21 | yy == 22 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 9:
                            // "dr" goes to 15 and "dl" to 8 after the first list; columns 1, 3, 5,
                            // 7, 16, 18 to 21 and 23 fall through to the last branch.
                            if (yy == 0 | yy == 2 | yy == 4 | yy == 6 | (yy >= 9 && yy <= 14) | yy == 17 | yy == 22)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 15)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else if (yy == 8)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 10:
                            if (yy == 0 | yy == 2 | yy == 4 | yy == 6 | yy == 10 | (yy >= 17 && yy <= 22))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 11:
                            // Columns 1 to 3, 7 to 16, 22 and 23 match first, "dl" goes to 0 and
                            // 6, and "dr" goes to 4 and 17; columns 5 and 18 to 21 reach the final
                            // branch.
                            if ((yy >= 1 && yy <= 3) | (yy >= 7 && yy <= 16) | yy == 22 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 0 | yy == 6)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 17 | yy == 4)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                    }
                    // Same row and column assignment as in the other layouts; every branch above
                    // assigns a cell, so this never meets a null entry.
                    gameGrid[xx, yy].row = xx;
                    gameGrid[xx, yy].column = yy;
                }
            }
        }

        /// <summary>
        /// Builds layout 5 with the same structure as layouts 1, 2 and 4.
        /// </summary>
        private void setUpMap5() {
            gameGrid = new Cell[12, 24];
            for (int xx = 0; xx < 12; xx++) {
                for (int yy = 0; yy < 24; yy++) {


                    cellPosition.X = yy * xScale * scaler + 192;
                    cellPosition.Y = xx * yScale * scaler + 108f + 96f;

                    switch (xx) {
                        case 0:
                            // Columns 1 to 11 and 17 to 22 match first, "ur" goes to 12 and 23,
                            // and "ul" goes to 0, leaving 13 to 16 for the final branch.
                            if ((yy >= 1 && yy <= 11) | (yy >= 17 && yy <= 22))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 12 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else if (yy == 0)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, content, xx, yy, methodDeterminant);
                            break;
                        case 1:
                            if (yy == 0 | yy == 3 | yy == 10 | (yy >= 12 && yy <= 17) | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 2:
                            if (yy == 0 | yy == 3 | yy == 10 | yy == 12 | (yy >= 17 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 3:
                            // Columns 1 to 13, 20 and 23 match first, "dl" takes 0 and "ur" takes
                            // 14, so 15 to 19, 21 and 22 get (false, true, false).
                            if ((yy >= 1 && yy <= 13) | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 0)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 14)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 4:
                            // Columns 3, 5, 7, 10, 12, 14 and 18 to 22 match first, "dr" takes 23
                            // and "ul" takes 17; the eleven columns 0 to 2, 4, 6, 8, 9, 11, 13, 15
                            // and 16 fall through.
                            if (yy == 3 | yy == 5 | yy == 7 | yy == 10 | yy == 12 | yy == 14 | (yy >= 18 && yy <= 22))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else if (yy == 17)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 5:
                            if (yy == 3 | yy == 5 | yy == 7 | yy == 10 | yy == 12 | yy == 14 | yy == 17 | yy == 20)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 6:
                            // The three tests split the row into column 0 ("ul"), columns 1 to 22
                            // with (false, false, true), and column 23 ("ur"), covering all 24
                            // columns.
                            if ((yy >= 1 && yy <= 22))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 0)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ul, 0, xx, yy, methodDeterminant);
                            else if (yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, ur, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 7:
                            if (yy == 0 | yy == 5 | yy == 7 | yy == 10 | yy == 12 | yy == 14 | yy == 17 | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 8:
                            // Only columns 7, 8 and 9 escape the first test; 7 gets "dr" while 8
                            // and 9 get (false, true, false).
                            if ((yy >= 0 && yy <= 6) | (yy >= 10 && yy <= 23))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 7)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 9:
                            // Rows 9 and 10 share the same list: 0, 5, 10, 14, 17, 20 and 23.
                            if (yy == 0 | yy == 5 | yy == 10 | yy == 14 | yy == 17 | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 10:
                            if (yy == 0 | yy == 5 | yy == 10 | yy == 14 | yy == 17 | yy == 20 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                        case 11:
                            // Columns 1 to 9 and 15 to 22 match first, "dl" goes to 0 and 14, and
                            // "dr" goes to 10 and 23; columns 11, 12 and 13 reach the final
                            // branch.
                            if ((yy >= 1 && yy <= 9) | (yy >= 15 && yy <= 22))
                                gameGrid[xx, yy] = new Cell(false, false, true, cellPosition, this.content, xx, yy, methodDeterminant);
                            else if (yy == 14 | yy == 0)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dl, 0, xx, yy, methodDeterminant);
                            else if (yy == 10 | yy == 23)
                                gameGrid[xx, yy] = new Cell(false, true, cellPosition, this.content, dr, 0, xx, yy, methodDeterminant);
                            else
                                gameGrid[xx, yy] = new Cell(false, true, false, cellPosition, this.content, xx, yy, methodDeterminant);
                            break;
                    }
                    gameGrid[xx, yy].row = xx;
                    gameGrid[xx, yy].column = yy;
                }
            }
        }
        /// <summary>
        /// Returns the field itself rather than a copy, so a caller that writes into the array
        /// changes this Grid's cells too; the result is null until makeGrid has built a layout.
        /// </summary>
        public Cell[,] getCells() {
            return gameGrid;
        }
    }

}
