/*
 * Describes one square of a level grid. It holds occupied, reflective and accessible flags, a
 * pixel location, a row and column, and, in four of its six constructors, a texture loaded from
 * the content manager plus an AutomatedSprite built from it. The constructors that take a level
 * pick the texture by level number and by whether the cell is a path, a wall or a mirror; paths
 * and walls also use a random roll. The rectangle methods derive hit boxes from the location when
 * called, and the getters and setters read or replace stored state without rebuilding the sprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace FastFastLaserLaser3
{
    public class Cell
    {
        /// <summary>
        /// The flags are plain public fields. The constructors set them once, and setParameters or
        /// callers may change them later without any texture or sprite being reloaded.
        /// </summary>
        public bool isOccupied, isReflective, isAccessible;
        /// <summary>
        /// Half the side of a cell in pixels. titanRectangle spans twice this, 64, which matches
        /// the 64 by 64 Point handed to every sprite built here.
        /// </summary>
        int varWidth = 32;
        /// <summary>
        /// Top-left pixel position of the cell. Sprites receive a copy of this Vector2 when they
        /// are built, so changing it afterwards does not move gridPic.
        /// </summary>
        public Vector2 location;
        public Texture2D texture;
        public Rectangle collisionRectangle;
        /// <summary>
        /// Kept so the texture-loading constructors can load assets by name. It is null after the
        /// parameterless and position-only constructors.
        /// </summary>
        public ContentManager content;
        /// <summary>
        /// Null after the two constructors that take no ContentManager.
        /// </summary>
        public Sprite gridPic;
        /// <summary>
        /// Never assigned in this class, so it stays the zero vector and every sprite is built with
        /// (0,0) as its third argument.
        /// </summary>
        public Vector2 emptyV;
        public int row, column;
        /// <summary>
        /// Only the mirror constructor sets this; it stays 0 otherwise.
        /// </summary>
        public int mirrorNumber = 0;
        /// <summary>
        /// Null unless the mirror constructor or setReflectDir sets it; in the mirror constructor
        /// the values "ur", "ul", "dr" and "dl" select a mirror texture.
        /// </summary>
        public String reflectDir = null;
        /// <summary>
        /// Scratch rectangle shared by both rectangle methods. Each call overwrites all four
        /// fields, but Rectangle is a struct, so the caller gets a copy and earlier results are not
        /// changed.
        /// </summary>
        private Rectangle varRect;
        /// <summary>
        /// Set only by the generator constructor.
        /// </summary>
        public bool generator = false;
        /// <summary>
        /// Full-cell box at the location with side varWidth * 2. For example, location (64,128)
        /// gives X 64, Y 128, width 64 and height 64.
        /// </summary>
        public Rectangle titanRectangle()
        {
                varRect.X = (int)location.X;
                varRect.Y = (int)location.Y;
                varRect.Width = varWidth * 2;
                varRect.Height = varWidth * 2;
                return varRect;
        }
        /// <summary>
        /// Small square centred in the cell. The offset is varWidth - varWidth/4 = 24 and the side
        /// is varWidth/2 = 16, so it spans 24 to 40 on each axis around the centre at 32. Location
        /// (64,128) gives (88,152,16,16).
        /// </summary>
        public Rectangle innerTitanRectangle()
        {

                varRect.X =(int)(location.X+varWidth-varWidth/4);
                varRect.Y = (int)(location.Y + varWidth-varWidth/4);
                varRect.Width = varWidth/2;
                varRect.Height = varWidth/2;
                return varRect;
        }

        /// <summary>
        /// Leaves texture, gridPic, content, row and column at their defaults. location is already
        /// (0,0) as a struct field, so the two assignments only restate it.
        /// </summary>
        public Cell()
        {
            isOccupied = false;
            isReflective = false;
            isAccessible = false;
            location.X = 0;
            location.Y = 0;
        }

        /// <summary>
        /// Loads the placeholder "casey" texture for every cell. location is never set in this
        /// constructor, so the sprite is built at (0,0).
        /// </summary>
        public Cell(bool occupied, bool reflective, bool accessible, ContentManager content, int rows, int col)
        {
            isOccupied = occupied;
            isReflective = reflective;
            isAccessible = accessible;
            this.content = content;
            row = rows;
            column = col;
            texture = this.content.Load<Texture2D>("casey");
            gridPic = new AutomatedSprite(texture, location, emptyV, new Point(64, 64), row, column);
        }

        /// <summary>
        /// Records state and position only. No texture or sprite is created, so getTexture and
        /// getSprite return null.
        /// </summary>
        public Cell(bool occupied, bool reflective, bool accessible, Vector2 position, int rows, int col)
        {
            isOccupied = occupied;
            isReflective = reflective;
            isAccessible = accessible;
            location.X = position.X;
            location.Y = position.Y;
            row = rows;
            column = col;
        }

        /// <summary>
        /// Picks a texture from the level (1 to 5) and a random roll, then builds the sprite at the
        /// given position.
        /// </summary>
        public Cell(bool occupied, bool reflective, bool accessible, Vector2 position, ContentManager content, int rows, int col, int level)
        {
            isOccupied = occupied;
            isReflective = reflective;
            isAccessible = accessible;
            location.X = position.X;
            location.Y = position.Y;
            this.content = content;
            String v = "";
            row = rows;
            column = col;

            // A new Random is created for each cell, and Next(10) returns 0 to 9. The same n
            // drives both the wall choice and the path choice below.
            Random r = new Random();
            int n = r.Next(10);

            // "path" is only a marker that the later blocks check; it is never loaded as an asset.
            if (isAccessible)
            {
                v = "path";
            }
            else
            {
                // There are three roll bands: 0 to 3 (four of ten values), 4 to 6 (three) and 7 to
                // 9 (three). Only level 2 gives a different wall per band (dirtwall1, dirtwall2,
                // dirtwall3); the other levels load the same wall in every band.
                if (n <= 3)
                {
                    switch (level)
                    {
                        case 1:
                            {
                                v = "redWall1";
                                break;
                            }
                        case 5:
                            {
                                v = "blueWall2";
                                break;
                            }
                        case 3:
                            {
                                v = "blueWall1";
                                break;
                            }
                        case 4:
                            {
                                v = "MetalBorder";
                                break;
                            }
                        case 2:
                            {
                                v = "dirtwall1";
                                break;
                            }
                    }

                }
                else if (n < 7)
                {
                    switch (level)
                    {
                        case 1:
                            {
                                v = "redWall1";
                                break;
                            }
                        case 5:
                            {
                                v = "blueWall2";
                                break;
                            }
                        case 3:
                            {
                                v = "blueWall1";
                                break;
                            }
                        case 4:
                            {
                                v = "MetalBorder";
                                break;
                            }
                        case 2:
                            {
                                v = "dirtwall2";
                                break;
                            }
                    }
                }
                else
                {
                    switch (level)
                    {
                        case 1:
                            {
                                v = "redWall1";
                                break;
                            }
                        case 5:
                            {
                                v = "blueWall2";
                                break;
                            }
                        case 3:
                            {
                                v = "blueWall1";
                                break;
                            }
                        case 4:
                            {
                                v = "MetalBorder";
                                break;
                            }
                        case 2:
                            {
                                v = "dirtwall3";
                                break;
                            }
                    }
                }
                // Walls load their texture here. Paths get theirs in the blocks below, which run
                // only when v was set to "path", that is for accessible cells.
                texture = this.content.Load<Texture2D>(v);
            }
            //Paths
            if (v == "path" && n <= 3)
            {
                switch (level)
                {
                    case 1:
                        {
                            texture = this.content.Load<Texture2D>("redTile1");
                            break;
                        }
                    case 5:
                        {
                            texture = this.content.Load<Texture2D>("trannytile1");
                            break;
                        }
                    case 3:
                        {
                            texture = this.content.Load<Texture2D>("blueTile1");
                            break;
                        }
                    case 4:
                        {
                            texture = this.content.Load<Texture2D>("MetalPath");
                            break;
                        }
                    case 2:
                        {
                            texture = this.content.Load<Texture2D>("dirtpath1");
                            break;
                        }
                }
            }
            else if (v == "path" && n < 7)
            {
                switch (level)
                {
                    case 1:
                        {
                            texture = this.content.Load<Texture2D>("redTile2");
                            break;
                        }
                    case 5:
                        {
                            texture = this.content.Load<Texture2D>("trannytile1");
                            break;
                        }
                    case 3:
                        {
                            texture = this.content.Load<Texture2D>("blueTile3");
                            break;
                        }
                    case 4:
                        {
                            texture = this.content.Load<Texture2D>("MetalCirclePath");
                            break;
                        }
                    case 2:
                        {
                            texture = this.content.Load<Texture2D>("dirtpath2");
                            break;
                        }
                }
            }
            else if (v == "path")
            {
                switch (level)
                {
                    case 1:
                        {
                            texture = this.content.Load<Texture2D>("redTile3");
                            break;
                        }
                    case 5:
                        {
                            texture = this.content.Load<Texture2D>("trannytile1");
                            break;
                        }
                    case 3:
                        {
                            texture = this.content.Load<Texture2D>("blueTile4");
                            break;
                        }
                    case 4:
                        {
                            texture = this.content.Load<Texture2D>("MetalSquarePath");
                            break;
                        }
                    case 2:
                        {
                            texture = this.content.Load<Texture2D>("dirtpath3");
                            break;
                        }
                }
            }
            // Built after the texture is chosen, so the sprite holds the wall or path image picked
            // above.
            gridPic = new AutomatedSprite(texture, location, emptyV, new Point(64, 64), row, column);
        }
        /// <summary>
        /// Mirror cell that is never occupied. It stores mirrorNum and refDir and picks a texture
        /// from the level and direction with no random roll. Any direction other than "ur", "ul",
        /// "dr" or "dl", including null, loads "casey".
        /// </summary>
        public Cell(bool reflective, bool accessible, Vector2 position, ContentManager content,String refDir,int mirrorNum, int rows, int col, int level)
        {
            isOccupied = false;
            mirrorNumber = mirrorNum;
            isReflective = reflective;
            isAccessible = accessible;
            location.X = position.X;
            location.Y = position.Y;
            this.content = content;
            String v = "";
            reflectDir = refDir;
            row = rows;
            column = col;
            // The level selects a texture family, and within it the direction selects one of four
            // mirror images.
            switch (level)
            {
                case 1:
                    {
                        if (reflectDir == "ur")
                        {
                            v = "redTileMirrorUR";
                        }
                        else if (reflectDir == "ul")
                        {
                            v = "redTileMirrorUL";
                        }
                        else if (reflectDir == "dr")
                        {
                            v = "redTileMirrorDR";
                        }
                        else if (reflectDir == "dl")
                        {
                            v = "redTileMirrorDL";

                        }
                        else
                        {
                            v = "casey";
                        }
                        break;
                    }
                case 5:
                    {
                        if (reflectDir == "ur")
                        {
                            v = "whitemirrorur";
                        }
                        else if (reflectDir == "ul")
                        {
                            v = "whitemirrorul";
                        }
                        else if (reflectDir == "dr")
                        {
                            v = "whitemirrordr";
                        }
                        else if (reflectDir == "dl")
                        {
                            v = "whitemirrordl";

                        }
                        else
                        {
                            v = "casey";
                        }
                        break;

                    }
                case 3:
                    {
                        if (reflectDir == "ur")
                        {
                            v = "blueMirrorUR";
                        }
                        else if (reflectDir == "ul")
                        {
                            v = "blueMirrorUL";
                        }
                        else if (reflectDir == "dr")
                        {
                            // Level 3 names its down-facing mirrors with BR and BL where the other
                            // levels use DR and DL or Bottom.
                            v = "blueMirrorBR";
                        }
                        else if (reflectDir == "dl")
                        {
                            v = "blueMirrorBL";

                        }
                        else
                        {
                            v = "casey";
                        }
                        break;

                    }
                case 4:
                    {
                        if (reflectDir == "ur")
                        {
                            v = "MetalTopRightMirror";
                        }
                        else if (reflectDir == "ul")
                        {
                            v = "MetalTopLeftMirror";
                        }
                        else if (reflectDir == "dr")
                        {
                            v = "MetalBottomRightMirror";
                        }
                        else if (reflectDir == "dl")
                        {
                            v = "MetalBottomLeftMirror";

                        }
                        else
                        {
                            v = "casey";
                        }
                        break;
                    }
                case 2:
                    {
                        if (reflectDir == "ur")
                        {
                            v = "dirtmirrorur";
                        }
                        else if (reflectDir == "ul")
                        {
                            v = "dirtmirrorul";
                        }
                        else if (reflectDir == "dr")
                        {
                            v = "dirtmirrordr";
                        }
                        else if (reflectDir == "dl")
                        {
                            v = "dirtmirrordl";

                        }
                        else
                        {
                            v = "casey";
                        }
                        break;
                    }

            }
            texture = this.content.Load<Texture2D>(v);
            gridPic = new AutomatedSprite(texture, location, emptyV, new Point(64, 64), row, column);
        }

        /// <summary>
        /// Generator variant. It stores isGen and uses only red textures regardless of level: walls
        /// load redWall1, and paths roll n with their own bands.
        /// </summary>
        public Cell(bool occupied, bool reflective, bool accessible, Vector2 position, ContentManager content, int rows, int col, bool isGen)
        {
            isOccupied = occupied;
            generator = isGen;
            isReflective = reflective;
            isAccessible = accessible;
            location.X = position.X;
            location.Y = position.Y;
            this.content = content;
            String v;
            row = rows;
            column = col;
            if (isAccessible)
            {
                v = "path";
            }

            else
            {
                v = "redWall1";
                texture = this.content.Load<Texture2D>(v);

            }
            Random r = new Random();
            int n = r.Next(10);
            // These bands differ from the level constructor: 0 to 2 gives redTile1, 3 to 4 gives
            // redTile2, and 5 to 9 gives redTile1 again. So redTile1 is chosen for eight of ten
            // rolls.
            if (v == "path" && n < 3)
            {
                texture = this.content.Load<Texture2D>("redTile1");
            }
            else if (v == "path" && n < 5)
            {
                texture = this.content.Load<Texture2D>("redTile2");
            }
            else if (v == "path")
            {
                texture = this.content.Load<Texture2D>("redTile1");
            }
            gridPic = new AutomatedSprite(texture, location, emptyV, new Point(64, 64), row, column);
        }

        /// <summary>
        /// Only stores the string. texture and gridPic keep the image chosen at construction.
        /// </summary>
        public void setReflectDir(String s)
        {
            reflectDir = s;
        }

        /// <summary>
        /// Updates the flags and location but not row, column, texture or gridPic. The sprite keeps
        /// the position copied into it when it was built.
        /// </summary>
        public void setParameters(bool occupied, bool reflective, bool accessible, Vector2 position)
        {
            isOccupied = occupied;
            isReflective = reflective;
            isAccessible = accessible;
            location.X = position.X;
            location.Y = position.Y;
        }

        public bool getAccessible()
        {
            return isAccessible;
        }

        /// <summary>
        /// Returns a copy of the Vector2, so changing the result does not move the cell.
        /// </summary>
        public Vector2 getLocation()
        {
            return location;
        }

        public Texture2D getTexture()
        {
            return texture;
        }

        public Sprite getSprite()
        {
            return gridPic;
        }
    }
}
