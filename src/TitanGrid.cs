/*
 * Builds a per-cell map over SpriteManager.cells, sorting each cell into wall, plain path,
 * intersection or mirror and recording which neighbours are accessible. Mirror cells also get one
 * rectangle per open side, running in a straight line along the corridor until a wall or the grid
 * edge. Players are placed by checking which cell rectangle fully contains their titanRectangle.
 * From that, callers can ask whether a player may turn there and whether another player lies along
 * a mirror's lines. create(spriteManager) must run before findCurrentCell or any query on cells,
 * since it sizes and fills the array.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace FastFastLaserLaser3
{
    public class TitanGrid
    {
        public int numRows;
        public int numColumns;
        /// <summary>
        /// Holds structs, so methods called as cells[i, j].method act on the stored element;
        /// copying a TCell into a local and changing it would leave the array untouched.
        /// </summary>
        public TCell[,] cells; 
        public struct TCell
        {
            /// <summary>
            /// Each flag is cleared at the start of create and set only by findOpenPaths, so wall
            /// cells always report every side closed.
            /// </summary>
            bool leftOpen;
            bool upOpen;
            bool rightOpen;
            bool downOpen;
			public MirrorType mirrorType;
			public CellType cellType;
            public Rectangle collisionRect;
            /// <summary>
            /// Filled only for mirror cells on open sides; all other cells keep the default empty
            /// Rectangle, and the mirror-player checks return false before reading a closed side's
            /// rectangle.
            /// </summary>
            Rectangle upMirrorRect;
            Rectangle leftMirrorRect;
            Rectangle rightMirrorRect;
            Rectangle downMirrorRect;
            
            public enum CellType {
                pathNormal,
                mirror,
                wall,
                intersection
            }
            public enum MirrorType 
            {
                notMirror,
                upLeft,
                upRight,
                downLeft,
                downRight
            }
            /// <summary>
            /// The steps run in a fixed order: reset the flags, take the collision rectangle, then
            /// return early for walls. A null or empty reflectDir marks a non-mirror, which is
            /// classed by how many neighbours are open. Three or four open neighbours, such as a
            /// T-junction, make an intersection. A straight corridor, a corner or a dead end stays
            /// pathNormal.
            /// </summary>
            public void create(int row,int column,Cell[,] cell)
            {
                leftOpen = false;
                rightOpen = false;
                upOpen = false;
                downOpen = false;
                collisionRect = cell[row, column].titanRectangle();
                if (!cell[row, column].isAccessible)
                {
                    cellType = CellType.wall;
                    mirrorType = MirrorType.notMirror;
                    return;
                }
                if (cell[row, column].reflectDir == null || cell[row, column].reflectDir == "")
                {
                    int numPaths = findOpenPaths(row, column, cell);
                    if (numPaths > 2)
                    {
                        cellType = CellType.intersection;
                    }
                    else
                    {
                        cellType = CellType.pathNormal;
                    }
                    mirrorType = MirrorType.notMirror;
                }
                else
                {
                    cellType = CellType.mirror;
                    switch (cell[row, column].reflectDir)
                    {
                        case "ul":
                            mirrorType = MirrorType.upLeft;
                            break;
                        case "ur":
                            mirrorType = MirrorType.upRight;
                            break;
                        case "dl":
                            mirrorType = MirrorType.downLeft;
                            break;
                        case "dr":
                            mirrorType = MirrorType.downRight;
                            break;
                        default:
                            // Any reflect code other than the four handled strings stops grid
                            // construction with an exception.
                            throw new Exception("For some reason there is a mirror detected but no reflect direction");
                    }
                    // The count is not needed here; the call is made for the open flags, which
                    // createMirrorRects reads to decide which rectangles to build.
                    findOpenPaths(row, column, cell);
                    createMirrorRects(row, column, cell);
                }

            }
            /// <summary>
            /// Tests the four neighbours, treating positions beyond the grid edge as closed. It
            /// sets the matching open flag and returns how many are open, from 0 to 4.
            /// </summary>
            int findOpenPaths(int row, int column, Cell[,] cell)
            {
                int count = 0;
                if (column > 0)
                {
                    if (cell[row, column - 1].isAccessible)
                    {
                        count++;
                        leftOpen = true;
                    }
                }
                if (column < cell.GetLength(1) - 1)
                {
                    if (cell[row, column + 1].isAccessible)
                    {
                        count++;
                        rightOpen = true;
                    }
                }
                if (row > 0)
                {
                    if (cell[row - 1, column].isAccessible)
                    {
                        count++;
                        upOpen = true;
                    }
                }
                if (row < cell.GetLength(0) - 1)
                {
                    if (cell[row + 1, column].isAccessible)
                    {
                        count++;
                        downOpen = true;
                    }
                }
                return count;
            }

            void createMirrorRects(int row, int column, Cell[,] cell)
            {
                if (leftOpen) leftMirrorRect = createLeftMirrorRect(row, column, cell);
                if (rightOpen) rightMirrorRect = createRightMirrorRect(row, column, cell);
                if (upOpen) upMirrorRect = createUpMirrorRect(row, column, cell);
                if (downOpen) downMirrorRect = createDownMirrorRect(row, column, cell);
            }
            /// <summary>
            /// Starts from the cell's own rectangle and grows it leftward over consecutive
            /// accessible cells. X moves back by each width, so the right edge stays put. For
            /// example, a cell at X=200 with width 40 and two accessible 40-wide cells to its left
            /// gives X=120, Width=120. Growth stops at the first inaccessible cell or column 0.
            /// </summary>
            Rectangle createLeftMirrorRect(int row, int column, Cell[,] cell)
            {
                Rectangle newRect = cell[row, column].titanRectangle();
                for (int i = column - 1; i >= 0; i--)
                {
                    if (cell[row, i].isAccessible)
                    {
                        newRect.Width += cell[row, i].titanRectangle().Width;
                        newRect.X -= cell[row, i].titanRectangle().Width;
                    }
                    else
                    {
                        break;
                    }
                }
                return newRect;
            }
            /// <summary>
            /// Growing rightward only needs Width to increase, since X stays at the mirror cell's
            /// left edge; the loop stops at the first inaccessible cell or the last column.
            /// </summary>
            Rectangle createRightMirrorRect(int row, int column, Cell[,] cell)
            {
                Rectangle newRect = cell[row, column].titanRectangle();
                for (int i = column + 1; i < cell.GetLength(1); i++)
                {
                    if (cell[row, i].isAccessible)
                    {
                        newRect.Width += cell[row, i].titanRectangle().Width;
                    }
                    else
                    {
                        break;
                    }
                }
                return newRect;
            }
            /// <summary>
            /// Mirrors the left case vertically: Y moves up by each accessible cell's height while
            /// Height grows, keeping the bottom edge fixed.
            /// </summary>
            Rectangle createUpMirrorRect(int row, int column, Cell[,] cell)
            {
                Rectangle newRect = cell[row, column].titanRectangle();
                for (int i = row - 1; i >= 0; i--)
                {
                    if (cell[i, column].isAccessible)
                    {
                        newRect.Height += cell[i, column].titanRectangle().Height;
                        newRect.Y -= cell[i, column].titanRectangle().Height;
                    }
                    else
                    {
                        break;
                    }
                }
                return newRect;
            }
            /// <summary>
            /// Only Height grows, from the mirror cell's top edge down to the first inaccessible
            /// cell or the last row.
            /// </summary>
            Rectangle createDownMirrorRect(int row, int column, Cell[,] cell)
            {
                Rectangle newRect = cell[row, column].titanRectangle();
                for (int i = row + 1; i < cell.GetLength(0); i++)
                {
                    if (cell[i, column].isAccessible)
                    {
                        newRect.Height += cell[i, column].titanRectangle().Height;
                    }
                    else
                    {
                        break;
                    }
                }
                return newRect;
            }
            /// <summary>
            /// True for mirrors and intersections only, whatever position or heading the caller is
            /// in.
            /// </summary>
            public bool canIChangeDirections()
            {
                if (cellType == CellType.mirror || cellType == CellType.intersection)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Rectangle.Contains with a rectangle requires full containment, so a player only
            /// partly over the cell gets false even on a mirror or intersection.
            /// </summary>
            public bool canIChangeDirections(UserControlledSprite thisPlayer)
            {
                if (cellType == CellType.mirror || cellType == CellType.intersection)
                {
                    if (collisionRect.Contains(thisPlayer.titanRectangle()))
                    {
                        return true;
                    }
                }
                return false;
            }
            /// <summary>
            /// Mirrors and intersections always allow a turn and walls never do. A pathNormal cell
            /// allows one when the next cell in the given heading is off the grid or not walkable.
            /// For example, heading right in the last column returns true, while heading right with
            /// a walkable cell ahead returns false.
            /// </summary>
            public bool canIChangeDirections(UserControlledSprite thisPlayer, TitanAI.Direction _direction, TitanGrid titanGrid, int row, int column)
            {
                if (cellType == CellType.mirror || cellType == CellType.intersection)
                {
                    return true;
                }
                else if (cellType == CellType.pathNormal)
                {
                    switch (_direction)
                    { 
                        case TitanAI.Direction.left:
                            if (column > 0)
                            {
                                if (!titanGrid.cells[row, column - 1].isWalkable()) 
                                {
                                    return true;
                                }
                            }
                            else 
                            {
                                return true;
                            }
                            break;
                        case TitanAI.Direction.right:
                           if (column < titanGrid.numColumns - 1)
                            {
                                if (!titanGrid.cells[row, column + 1].isWalkable())
                                {
                                    return true;
                                }
                            }
                            else 
                            {
                                return true;
                            }
                            break;
                        case TitanAI.Direction.up:
                            if (row > 0)
                            {
                                if (!titanGrid.cells[row - 1, column].isWalkable())
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                            break;
                        case TitanAI.Direction.down:
                            if (row < titanGrid.numRows - 1)
                            {
                                if (!titanGrid.cells[row + 1, column].isWalkable())
                                {
                                    return true;
                                }
                            }
                            else 
                            {
                                return true;
                            }
                            break;
                    }
                }
                return false;
            }
            /// <summary>
            /// Every cell type except wall counts as walkable.
            /// </summary>
            public bool isWalkable()
            {
                if (cellType == CellType.intersection || cellType == CellType.pathNormal || cellType == CellType.mirror)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Uses the same full-containment test as canIChangeDirections, so a player straddling
            /// two cells is inside neither.
            /// </summary>
            public bool isPlayerInside(UserControlledSprite thisPlayer)
            {
                if (collisionRect.Contains(thisPlayer.titanRectangle()))
                {
                    return true;
                }
                return false;
            }
            public bool isLeftOpen()
            {
                return leftOpen;
            }
            public bool isRightOpen()
            {
                return rightOpen;
            }
            public bool isUpOpen()
            {
                return upOpen;
            }
            public bool isDownOpen()
            {
                return downOpen;
            }
            /// <summary>
            /// Returns true as soon as any player whose titanSeed differs from thisPlayer's
            /// overlaps the left line. Players sharing thisPlayer's titanSeed, including thisPlayer
            /// itself, are skipped. A closed left side returns false without scanning the list.
            /// </summary>
            public bool leftMirrorPlayer(SpriteManager spriteManager, UserControlledSprite thisPlayer)
            {
                if (!leftOpen) return false;
                for (int i = 0; i < spriteManager.playerList.Count; i++)
                {
                    if (spriteManager.playerList[i].titanSeed != thisPlayer.titanSeed)
                    {
                        if (leftMirrorRect.Intersects(spriteManager.playerList[i].titanRectangle()))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            /// <summary>
            /// Same scan as leftMirrorPlayer, against the line running right from the mirror.
            /// </summary>
            public bool rightMirrorPlayer(SpriteManager spriteManager, UserControlledSprite thisPlayer)
            {
                if (!rightOpen) return false;
                for (int i = 0; i < spriteManager.playerList.Count; i++)
                {
                    if (spriteManager.playerList[i].titanSeed != thisPlayer.titanSeed)
                    {
                        if (rightMirrorRect.Intersects(spriteManager.playerList[i].titanRectangle()))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            /// <summary>
            /// Same scan as leftMirrorPlayer, against the line running up from the mirror.
            /// </summary>
            public bool upMirrorPlayer(SpriteManager spriteManager, UserControlledSprite thisPlayer)
            {
                if (!upOpen) return false;
                for (int i = 0; i < spriteManager.playerList.Count; i++)
                {
                    if (spriteManager.playerList[i].titanSeed != thisPlayer.titanSeed)
                    {
                        if (upMirrorRect.Intersects(spriteManager.playerList[i].titanRectangle()))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            /// <summary>
            /// Same scan as leftMirrorPlayer, against the line running down from the mirror.
            /// </summary>
            public bool downMirrorPlayer(SpriteManager spriteManager, UserControlledSprite thisPlayer)
            {
                if (!downOpen) return false;
                for (int i = 0; i < spriteManager.playerList.Count; i++)
                {
                    if (spriteManager.playerList[i].titanSeed != thisPlayer.titanSeed)
                    {
                        if (downMirrorRect.Intersects(spriteManager.playerList[i].titanRectangle()))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Sizes the grid from SpriteManager.cells and builds each TCell from it. Calling it again
        /// replaces the whole array, so earlier cell data does not carry over.
        /// </summary>
        public void create(SpriteManager spriteManager)
        {
            numRows = spriteManager.cells.GetLength(0);
            numColumns = spriteManager.cells.GetLength(1);
            cells = new TCell[numRows, numColumns];
            for (int i = 0; i < numRows; i++)
            {
                for (int j = 0; j < numColumns; j++)
                {
                    // Indexing the array element directly runs create on the stored struct itself
                    // rather than on a copy.
                    cells[i, j].create(i, j, spriteManager.cells);
                }
            }
        }
        /// <summary>
        /// Writes the row into x and the column into y for the first containing cell in row-major
        /// order. If no cell fully contains the player, as when it straddles a boundary, x and y
        /// keep whatever values the caller passed in.
        /// </summary>
        public void findCurrentCell(ref int x, ref int y, UserControlledSprite thisPlayer)
        {
            for (int i = 0; i < numRows; i++)
            {
                for (int j = 0; j < numColumns; j++)
                {
                    if (cells[i, j].isPlayerInside(thisPlayer)) 
                    {
                        x = i;
                        y = j;
                        return;
                    }
                }
            }
        }
    }
}
