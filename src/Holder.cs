/*
 * Runs a two-page setup screen before a match. On the first page, each of four colored slots is
 * cycled between Off (0), Human (1) and Bot (2). On the second page, one of five maps is picked.
 * HandleInput moves a cursor and switches pages, and Draw renders whichever page pageNumber names,
 * so both share the row0–row3, level, selectedEntry and shadowPointer fields. Leaving the first
 * page opens a ControllerSelect screen that is handed this instance; confirming the second page
 * copies four controller indices into the shared SpriteManager and opens GameOptionScreen with the
 * slot values and the map.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using System.Threading;

namespace FastFastLaserLaser3
{
    /// <summary>
    /// Setup screen that keeps its own selection state and reaches ScreenManager, ControllingPlayer
    /// and ExitScreen through its MenuScreen base.
    /// </summary>
    class Holder : MenuScreen
    {
        /// <summary>
        /// Used to load every texture, font and sound in the constructors and handed on to each
        /// screen this one opens.
        /// </summary>
        Game game;
        /// <summary>
        /// Shared SpriteManager: numPlayersSelected writes numPlayers into it, confirming the map
        /// page writes the four controller indices into it, and it is passed to every screen
        /// created here.
        /// </summary>
        SpriteManager S;
        /// <summary>
        /// Menu entries whose Selected handlers update the static counters and labels below.
        /// </summary>
        MenuEntry numPlayersEntry;
        MenuEntry comLevelEntry;
        MenuEntry quitGameMenuEntry;
        MenuEntry startGameMenuEntry = null;
        /// <summary>
        /// Only the third constructor assigns these. Otherwise they keep the enum default
        /// (PlayerIndex.One), and that is what gets copied into S when the map page is confirmed.
        /// </summary>
        public PlayerIndex player1Index;
        public PlayerIndex player2Index;
        public PlayerIndex player3Index;
        public PlayerIndex player4Index;
        /// <summary>
        /// Up plays on left and up moves, down on right and down moves, accept on a successful
        /// progress press, and cancel on back.
        /// </summary>
        SoundEffect menuUpSound;
        SoundEffect menuDownSound;
        SoundEffect menuAcceptSound;
        SoundEffect menuCancelSound;
        /// <summary>
        /// 0 is the slot page and 1 is the map page; the value 2 has an empty input branch and no
        /// drawing. The flag-based constructors start at 1.
        /// </summary>
        public int pageNumber = 0;
        /// <summary>
        /// Built identically in every constructor. Each one is evaluated against ControllingPlayer
        /// in HandleInput.
        /// </summary>
        InputAction left;
        InputAction right;
        InputAction up;
        InputAction down;
        InputAction progress;
        InputAction back;
        Texture2D robot;
        Texture2D bigX;
        Texture2D redShadow;
        Texture2D blueShadow;
        Texture2D greenShadow;
        Texture2D purpleShadow;
        Texture2D pointer;
        /// <summary>
        /// Drawn at (192, 108) behind the slot page only.
        /// </summary>
        Texture2D background;
        /// <summary>
        /// Slot under the cursor: 0 blue, 1 red, 2 purple, 3 green. It wraps within 0..3.
        /// </summary>
        int selectedEntry = 0;
        /// <summary>
        /// Working copy of the value under the cursor. On the slot page it mirrors the selected row
        /// (0..2); on the map page it mirrors level (0..4). It starts at 1 to match row0 = 1 with
        /// the cursor on blue, and every page change reloads it so the mirror holds.
        /// </summary>
        int shadowPointer = 1;
        /// <summary>
        /// Static, so it is shared by every instance and survives between screens.
        /// numPlayersSelected cycles it 1..4, but a progress press on the slot page overwrites it
        /// with the count of Human slots.
        /// </summary>
        static int numPlayers = 0;
        /// <summary>
        /// Static, shared across instances; cycled 1 → 2 → 3 → 1 by comLevelSelected.
        /// </summary>
        static int comLevel = 1;
        /// <summary>
        /// Per-color selector graphics, drawn in the column that matches the row's value.
        /// </summary>
        Texture2D blueSelect;
        Texture2D redSelect;
        Texture2D purpleSelect;
        Texture2D greenSelect;
        SpriteFont Font1;
        /// <summary>
        /// Map previews for the map page. Map index 4 is drawn with level5, which is loaded from
        /// "map5".
        /// </summary>
        Texture2D level0;
        Texture2D level1;
        Texture2D level2;
        Texture2D level3;
        Texture2D level4;
        Texture2D level5;
        /// <summary>
        /// Slot values: 0 Off, 1 Human, 2 Bot. By default blue is Human and the other three are
        /// Bot; the flag constructors overwrite all four.
        /// </summary>
        public int row1 = 2;
        public int row2 = 2;
        public int row3 = 2;
        public int row0 = 1;
        /// <summary>
        /// Selected map, 0..4. It changes only through left/right on the map page and only outside
        /// trial mode, so in trial mode it stays 0.
        /// </summary>
        int level = 0;
        /// <summary>
        /// x0 is the label column; x1, x2 and x3 are the Off, Human and Bot selector columns.
        /// </summary>
        int x0 = 192;
        int x1 = 620;
        int x2 = 1004;
        int x3 = 1388;
        /// <summary>
        /// Top edges of the blue, red, purple and green rows, 216 pixels apart.
        /// </summary>
        int y1 = 168;
        int y2 = 384;
        int y3 = 600;
        int y4 = 816;
        Texture2D brightGreen;
        Texture2D dullGreen;
        Texture2D brownGreen;
        Texture2D lightGreen;
        Texture2D brightBlue;
        Texture2D dullBlue;
        Texture2D brownBlue;
        Texture2D lightBlue;
        Texture2D brightRed;
        Texture2D dullRed;
        Texture2D brownRed;
        Texture2D lightRed;
        Texture2D brightPurple;
        Texture2D dullPurple;
        Texture2D brownPurple;
        Texture2D lightPurple;

        /// <summary>
        /// Opens on the slot page with blue as Human and the rest as Bot, and the cursor on blue.
        /// All content is loaded through game.Content before the handlers and actions are wired.
        /// </summary>
        public Holder(Game G, SpriteManager S) : base("New Game", G)
        {
            game = G;
            this.S = S;
            Font1 = game.Content.Load<SpriteFont>("SpriteFont1");
            background = game.Content.Load<Texture2D>("finalplayerselect_back (1)");
            blueSelect = game.Content.Load<Texture2D>("blueSelector");
            redSelect = game.Content.Load<Texture2D>("redSelector");
            purpleSelect = game.Content.Load<Texture2D>("purpleSelector");
            greenSelect = game.Content.Load<Texture2D>("greenSelector");
            robot = game.Content.Load<Texture2D>("robot");
            bigX = game.Content.Load<Texture2D>("bigX");
            redShadow = game.Content.Load<Texture2D>("redShadow");
            blueShadow = game.Content.Load<Texture2D>("blueShadow");
            greenShadow = game.Content.Load<Texture2D>("greenShadow");
            purpleShadow = game.Content.Load<Texture2D>("purpleShadow");
            pointer = game.Content.Load<Texture2D>("Pointer");
            level0 = game.Content.Load<Texture2D>("Map 1");
            level1 = game.Content.Load<Texture2D>("Map 2");
            level2 = game.Content.Load<Texture2D>("Map 3");
            level3 = game.Content.Load<Texture2D>("Map 4");
            level5 = game.Content.Load<Texture2D>("map5");
            lightBlue = game.Content.Load<Texture2D>("lightBlue");
            brownBlue = game.Content.Load<Texture2D>("brownBlue");
            brightBlue = game.Content.Load<Texture2D>("brightBlue");
            dullBlue = game.Content.Load<Texture2D>("dullBlue");
            lightRed = game.Content.Load<Texture2D>("lightRed");
            brownRed = game.Content.Load<Texture2D>("brownRed");
            brightRed = game.Content.Load<Texture2D>("brightRed");
            dullRed = game.Content.Load<Texture2D>("dullRed");
            lightGreen = game.Content.Load<Texture2D>("lightGreen");
            brownGreen = game.Content.Load<Texture2D>("brownGreen");
            brightGreen = game.Content.Load<Texture2D>("brightGreen");
            dullGreen = game.Content.Load<Texture2D>("dullGreen");
            lightPurple = game.Content.Load<Texture2D>("lightPurple");
            brownPurple = game.Content.Load<Texture2D>("brownPurple");
            brightPurple = game.Content.Load<Texture2D>("brightPurple");
            dullPurple = game.Content.Load<Texture2D>("dullPurple");

            // These labels are replaced by SetMenuEntryText once either counter handler runs.
            numPlayersEntry = new MenuEntry("Number of Human Players");
            comLevelEntry = new MenuEntry("Difficulty of Computer Characters");
            startGameMenuEntry = new MenuEntry("Start Game");
            quitGameMenuEntry = new MenuEntry("Main Menu ");

            menuUpSound = game.Content.Load<SoundEffect>("up");
            menuDownSound = game.Content.Load<SoundEffect>("down2");
            menuAcceptSound = game.Content.Load<SoundEffect>("MenuButton");
            menuCancelSound = game.Content.Load<SoundEffect>("MenuBack");

            // Each entry's Selected event is routed to the handler that cycles its counter, or to
            // the quit path.
            numPlayersEntry.Selected += numPlayersSelected;
            comLevelEntry.Selected += comLevelSelected;
            startGameMenuEntry.Selected += startGameSelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            // Each direction accepts the d-pad, the matching left-stick direction, or the arrow
            // key. All six actions pass true as the last argument.
            left = new InputAction(
                new Buttons[] { Buttons.DPadLeft, Buttons.LeftThumbstickLeft },
                new Keys[] { Keys.Left },
                true);

            right = new InputAction(
                new Buttons[] { Buttons.DPadRight, Buttons.LeftThumbstickRight },
                new Keys[] { Keys.Right },
                true);
            up = new InputAction(
                new Buttons[] { Buttons.DPadUp, Buttons.LeftThumbstickUp },
                new Keys[] { Keys.Up },
                true);
            down = new InputAction(
               new Buttons[] { Buttons.DPadDown, Buttons.LeftThumbstickDown },
               new Keys[] { Keys.Down },
               true);
            // Progress accepts A, Start or Enter; back accepts B, Back or Escape.
            progress = new InputAction(
                new Buttons[] { Buttons.A, Buttons.Start },
                new Keys[] { Keys.Enter }, true);
            back = new InputAction(
                new Buttons[] { Buttons.B, Buttons.Back },
                new Keys[] { Keys.Escape }, true);


        }
        /// <summary>
        /// Rebuilds the screen straight onto the map page from per-color flags. The human flag wins
        /// over the computer flag: blue and blueC both true gives row0 = 1, blueC alone gives 2,
        /// and neither gives 0. The player indices are not set here.
        /// </summary>
        public Holder(Game G, SpriteManager S, bool blue, bool red, bool purple, bool green, bool blueC , bool redC, bool purpleC, bool greenC) : base("New Game", G)
        {
            game = G;
            this.S = S;
            if (blue)
                row0 = 1;
            else if (blueC)
                row0 = 2;
            else
                row0 = 0;
            if (red)
                row1 = 1;
            else if (redC)
                row1 = 2;
            else
                row1 = 0;
            if (purple)
                row2 = 1;
            else if (purpleC)
                row2 = 2;
            else
                row2 = 0;
            if (green)
                row3 = 1;
            else if (greenC)
                row3 = 2;
            else
                row3 = 0;
           // Opens on the map page. level is still its initializer 0 here, so both the cursor and
           // the preview start on the first map.
           pageNumber = 1;
           shadowPointer = level;
            Font1 = game.Content.Load<SpriteFont>("SpriteFont1");
            background = game.Content.Load<Texture2D>("finalplayerselect_back (1)");
            blueSelect = game.Content.Load<Texture2D>("blueSelector");
            redSelect = game.Content.Load<Texture2D>("redSelector");
            purpleSelect = game.Content.Load<Texture2D>("purpleSelector");
            greenSelect = game.Content.Load<Texture2D>("greenSelector");
            robot = game.Content.Load<Texture2D>("robot");
            bigX = game.Content.Load<Texture2D>("bigX");
            redShadow = game.Content.Load<Texture2D>("redShadow");
            blueShadow = game.Content.Load<Texture2D>("blueShadow");
            greenShadow = game.Content.Load<Texture2D>("greenShadow");
            purpleShadow = game.Content.Load<Texture2D>("purpleShadow");
            pointer = game.Content.Load<Texture2D>("Pointer");
            level0 = game.Content.Load<Texture2D>("Map 1");
            level1 = game.Content.Load<Texture2D>("Map 2");
            level2 = game.Content.Load<Texture2D>("Map 3");
            level3 = game.Content.Load<Texture2D>("Map 4");
            level5 = game.Content.Load<Texture2D>("map5");
            lightBlue = game.Content.Load<Texture2D>("lightBlue");
            brownBlue = game.Content.Load<Texture2D>("brownBlue");
            brightBlue = game.Content.Load<Texture2D>("brightBlue");
            dullBlue = game.Content.Load<Texture2D>("dullBlue");
            lightRed = game.Content.Load<Texture2D>("lightRed");
            brownRed = game.Content.Load<Texture2D>("brownRed");
            brightRed = game.Content.Load<Texture2D>("brightRed");
            dullRed = game.Content.Load<Texture2D>("dullRed");
            lightGreen = game.Content.Load<Texture2D>("lightGreen");
            brownGreen = game.Content.Load<Texture2D>("brownGreen");
            brightGreen = game.Content.Load<Texture2D>("brightGreen");
            dullGreen = game.Content.Load<Texture2D>("dullGreen");
            lightPurple = game.Content.Load<Texture2D>("lightPurple");
            brownPurple = game.Content.Load<Texture2D>("brownPurple");
            brightPurple = game.Content.Load<Texture2D>("brightPurple");
            dullPurple = game.Content.Load<Texture2D>("dullPurple");

            numPlayersEntry = new MenuEntry("Number of Human Players");
            comLevelEntry = new MenuEntry("Difficulty of Computer Characters");
            startGameMenuEntry = new MenuEntry("Start Game");
            quitGameMenuEntry = new MenuEntry("Main Menu ");

            menuUpSound = game.Content.Load<SoundEffect>("up");
            menuDownSound = game.Content.Load<SoundEffect>("down2");
            menuAcceptSound = game.Content.Load<SoundEffect>("MenuButton");
            menuCancelSound = game.Content.Load<SoundEffect>("MenuBack");

            numPlayersEntry.Selected += numPlayersSelected;
            comLevelEntry.Selected += comLevelSelected;
            startGameMenuEntry.Selected += startGameSelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            left = new InputAction(
                new Buttons[] { Buttons.DPadLeft, Buttons.LeftThumbstickLeft },
                new Keys[] { Keys.Left },
                true);

            right = new InputAction(
                new Buttons[] { Buttons.DPadRight, Buttons.LeftThumbstickRight },
                new Keys[] { Keys.Right },
                true);
            up = new InputAction(
                new Buttons[] { Buttons.DPadUp, Buttons.LeftThumbstickUp },
                new Keys[] { Keys.Up },
                true);
            down = new InputAction(
               new Buttons[] { Buttons.DPadDown, Buttons.LeftThumbstickDown },
               new Keys[] { Keys.Down },
               true);
            progress = new InputAction(
                new Buttons[] { Buttons.A, Buttons.Start },
                new Keys[] { Keys.Enter }, true);
            back = new InputAction(
                new Buttons[] { Buttons.B, Buttons.Back },
                new Keys[] { Keys.Escape }, true);


        }

        /// <summary>
        /// Same as the flag constructor above, but it also keeps the four controller indices so the
        /// map page can copy them into S on confirm.
        /// </summary>
        public Holder(Game G, SpriteManager S, bool blue, bool red, bool purple, bool green, bool blueC, bool redC, bool purpleC, bool greenC, PlayerIndex p1in, PlayerIndex p2in, PlayerIndex p3in, PlayerIndex p4in) : base("New Game", G)
        {
            game = G;
            this.S = S;
            player1Index = p1in;
            player2Index = p2in;
            player3Index = p3in;
            player4Index = p4in;
            if (blue)
                row0 = 1;
            else if (blueC)
                row0 = 2;
            else
                row0 = 0;
            if (red)
                row1 = 1;
            else if (redC)
                row1 = 2;
            else
                row1 = 0;
            if (purple)
                row2 = 1;
            else if (purpleC)
                row2 = 2;
            else
                row2 = 0;
            if (green)
                row3 = 1;
            else if (greenC)
                row3 = 2;
            else
                row3 = 0;
            pageNumber = 1;
            shadowPointer = level;
            Font1 = game.Content.Load<SpriteFont>("SpriteFont1");
            background = game.Content.Load<Texture2D>("finalplayerselect_back (1)");
            blueSelect = game.Content.Load<Texture2D>("blueSelector");
            redSelect = game.Content.Load<Texture2D>("redSelector");
            purpleSelect = game.Content.Load<Texture2D>("purpleSelector");
            greenSelect = game.Content.Load<Texture2D>("greenSelector");
            robot = game.Content.Load<Texture2D>("robot");
            bigX = game.Content.Load<Texture2D>("bigX");
            redShadow = game.Content.Load<Texture2D>("redShadow");
            blueShadow = game.Content.Load<Texture2D>("blueShadow");
            greenShadow = game.Content.Load<Texture2D>("greenShadow");
            purpleShadow = game.Content.Load<Texture2D>("purpleShadow");
            pointer = game.Content.Load<Texture2D>("Pointer");
            level0 = game.Content.Load<Texture2D>("Map 1");
            level1 = game.Content.Load<Texture2D>("Map 2");
            level2 = game.Content.Load<Texture2D>("Map 3");
            level3 = game.Content.Load<Texture2D>("Map 4");
            level5 = game.Content.Load<Texture2D>("map5");
            lightBlue = game.Content.Load<Texture2D>("lightBlue");
            brownBlue = game.Content.Load<Texture2D>("brownBlue");
            brightBlue = game.Content.Load<Texture2D>("brightBlue");
            dullBlue = game.Content.Load<Texture2D>("dullBlue");
            lightRed = game.Content.Load<Texture2D>("lightRed");
            brownRed = game.Content.Load<Texture2D>("brownRed");
            brightRed = game.Content.Load<Texture2D>("brightRed");
            dullRed = game.Content.Load<Texture2D>("dullRed");
            lightGreen = game.Content.Load<Texture2D>("lightGreen");
            brownGreen = game.Content.Load<Texture2D>("brownGreen");
            brightGreen = game.Content.Load<Texture2D>("brightGreen");
            dullGreen = game.Content.Load<Texture2D>("dullGreen");
            lightPurple = game.Content.Load<Texture2D>("lightPurple");
            brownPurple = game.Content.Load<Texture2D>("brownPurple");
            brightPurple = game.Content.Load<Texture2D>("brightPurple");
            dullPurple = game.Content.Load<Texture2D>("dullPurple");

            numPlayersEntry = new MenuEntry("Number of Human Players");
            comLevelEntry = new MenuEntry("Difficulty of Computer Characters");
            startGameMenuEntry = new MenuEntry("Start Game");
            quitGameMenuEntry = new MenuEntry("Main Menu ");

            menuUpSound = game.Content.Load<SoundEffect>("up");
            menuDownSound = game.Content.Load<SoundEffect>("down2");
            menuAcceptSound = game.Content.Load<SoundEffect>("MenuButton");
            menuCancelSound = game.Content.Load<SoundEffect>("MenuBack");

            numPlayersEntry.Selected += numPlayersSelected;
            comLevelEntry.Selected += comLevelSelected;
            startGameMenuEntry.Selected += startGameSelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            left = new InputAction(
                new Buttons[] { Buttons.DPadLeft, Buttons.LeftThumbstickLeft },
                new Keys[] { Keys.Left },
                true);

            right = new InputAction(
                new Buttons[] { Buttons.DPadRight, Buttons.LeftThumbstickRight },
                new Keys[] { Keys.Right },
                true);
            up = new InputAction(
                new Buttons[] { Buttons.DPadUp, Buttons.LeftThumbstickUp },
                new Keys[] { Keys.Up },
                true);
            down = new InputAction(
               new Buttons[] { Buttons.DPadDown, Buttons.LeftThumbstickDown },
               new Keys[] { Keys.Down },
               true);
            progress = new InputAction(
                new Buttons[] { Buttons.A, Buttons.Start },
                new Keys[] { Keys.Enter }, true);
            back = new InputAction(
                new Buttons[] { Buttons.B, Buttons.Back },
                new Keys[] { Keys.Escape }, true);

        }
        void startGameSelected(object sender, PlayerIndexEventArgs e)
        {
           
           
        }
        /// <summary>
        /// Cycles the shared AI level: 1 → 2, 2 → 3, and 3 % 3 + 1 = 1.
        /// </summary>
        void comLevelSelected(object sender, PlayerIndexEventArgs e)
        {
            comLevel = comLevel % 3 + 1;

            SetMenuEntryText();
        }
        /// <summary>
        /// Cycles the shared count 1..4 (0 or 4 becomes 1, otherwise it adds 1) and pushes the
        /// result into S before refreshing the labels.
        /// </summary>
        void numPlayersSelected(object sender, PlayerIndexEventArgs e)
        {
            numPlayers = numPlayers % 4 + 1;
            S.numPlayers = numPlayers;


            SetMenuEntryText();
        }
        /// <summary>
        /// Rebuilds both entry labels from the static counters, so every instance shows the same
        /// numbers.
        /// </summary>
        void SetMenuEntryText()
        {
            numPlayersEntry.Text = "Number of Players: " + numPlayers;
            comLevelEntry.Text = "AI Level: " + comLevel;
        }

        /// <summary>
        /// Exits this screen first, then has LoadingScreen bring up a background and a new main
        /// menu that shares the same SpriteManager.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
            LoadingScreen.Load(this.ScreenManager, false, null,
                               new BackgroundScreen(game),
                               new MainMenuScreen(game, S));

        }

        /// <summary>
        /// Runs when the confirm box opened by back on the slot page is accepted. It takes the same
        /// exit path as QuitGameMenuEntrySelected.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ExitScreen();
            LoadingScreen.Load(this.ScreenManager, false, null,
                               new BackgroundScreen(game),
                               new MainMenuScreen(game, S));   
        }
        /// <summary>
        /// Only one page branch runs per call, so a press that changes pageNumber is not read again
        /// by the other page's branch in the same call. The base MenuScreen input handling is not
        /// called.
        /// </summary>
        public override void HandleInput(GameTime gameTime, InputState input)
        {

            PlayerIndex playerIndex;
            if (pageNumber == 0)
            {
                // Steps the value down with wrap (Off 0 → Bot 2) and writes it into the selected
                // row at once, so Draw shows the change on the next frame.
                if (left.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    shadowPointer--;
                    if (shadowPointer < 0)
                        shadowPointer = 2;

                    switch (selectedEntry)
                    {
                        case 0: row0 = shadowPointer; break;
                        case 1: row1 = shadowPointer; break;
                        case 2: row2 = shadowPointer; break;
                        case 3: row3 = shadowPointer; break;
                    }
                    menuUpSound.Play();
                }

                // Steps the value up with wrap (Bot 2 → Off 0) and writes it into the selected
                // row.
                if (right.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    shadowPointer++;
                    if (shadowPointer > 2)
                        shadowPointer = 0;

                    switch (selectedEntry)
                    {
                        case 0: row0 = shadowPointer; break;
                        case 1: row1 = shadowPointer; break;
                        case 2: row2 = shadowPointer; break;
                        case 3: row3 = shadowPointer; break;
                    }
                    menuDownSound.Play();
                }

                // The current value is saved into the row being left before the row above is
                // loaded, which keeps shadowPointer equal to the newly selected row. Example: from
                // blue (0), row0 is stored, shadowPointer takes row3, and selectedEntry goes -1 →
                // 3 (green).
                if (up.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    switch (selectedEntry)
                    {
                        case 0: row0 = shadowPointer; shadowPointer = row3; break;
                        case 1: row1 = shadowPointer; shadowPointer = row0; break;
                        case 2: row2 = shadowPointer; shadowPointer = row1; break;
                        case 3: row3 = shadowPointer; shadowPointer = row2; break;
                    }
                    selectedEntry--;
                    if (selectedEntry < 0)
                        selectedEntry = 3;
                    menuUpSound.Play();
                }

                // Mirror of the up move: it saves the current row and loads the one below, and
                // green (3) wraps to blue (0) with shadowPointer taking row0.
                if (down.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    switch (selectedEntry)
                    {
                        case 0: row0 = shadowPointer; shadowPointer = row1; break;
                        case 1: row1 = shadowPointer; shadowPointer = row2; break;
                        case 2: row2 = shadowPointer; shadowPointer = row3; break;
                        case 3: row3 = shadowPointer; shadowPointer = row0; break;
                    }
                    selectedEntry++;

                    if (selectedEntry > 3)
                        selectedEntry = 0;
                    menuDownSound.Play();
                }

                // Recounts the Human slots into the static numPlayers, replacing any value set
                // through numPlayersSelected.
                if (progress.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    numPlayers = 0;
                    if (row0 == 1) numPlayers++;
                    if (row1 == 1) numPlayers++;
                    if (row2 == 1) numPlayers++;
                    if (row3 == 1) numPlayers++;

                    // Needs at least one Human plus a second participant, either another Human or
                    // a Bot. Examples: (1,2,0,0) proceeds; (1,1,0,0) proceeds; (1,0,0,0) has one
                    // human and no bot, so nothing happens; (0,2,2,2) has no human and is blocked.
                    if (numPlayers > 0 && (numPlayers > 1 || row0 == 2 || row1 == 2 || row2 == 2 || row3 == 2)) 
                    {
                            // ControllerSelect receives this instance and the human count. This
                            // screen moves to the map page right away, and shadowPointer resyncs
                            // to level so a map chosen earlier is kept.
                            this.ScreenManager.AddScreen(new ControllerSelect(game, S, this, numPlayers), null);
                            pageNumber++;
                            shadowPointer = level;
                            menuAcceptSound.Play();
                    }
                }

                // Opens a confirm box for the controlling player; only its Accepted event leads
                // back to the main menu.
                if (back.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    menuCancelSound.Play();
                    MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Are you sure you want to go back to the menu?");

                    confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

                    this.ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);	
                }


                
            }
            else if ( pageNumber == 1)
            {
                
                //choose level
                if (progress.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    // The controller indices go into S before this screen exits, because
                    // GameOptionScreen is built with S, the four slot values, the map and this
                    // instance.
                    menuAcceptSound.Play();
                    S.player1ControllerIndex = player1Index;
                    S.player2ControllerIndex = player2Index;
                    S.player3ControllerIndex = player3Index;
                    S.player4ControllerIndex = player4Index;
                    ExitScreen();
                    // Blocks the calling thread for 100 ms between leaving this screen and adding
                    // the option screen.
                    Thread.Sleep(100);
                    this.ScreenManager.AddScreen(new GameOptionScreen(game, S, row0, row1, row2, row3, level, this), ControllingPlayer);
                }


                // Returns to the slot page with the cursor on green and shadowPointer loaded from
                // row3, restoring the mirror rule for that page. level is left as is.
                if (back.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    menuCancelSound.Play();
                    pageNumber--;
                    selectedEntry = 3;
                    shadowPointer= row3;
                }

                // Outside trial mode only: steps the map down, with 0 wrapping to 4, and keeps
                // level equal to the cursor.
                if (left.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    if (!Guide.IsTrialMode)
                    {
                        shadowPointer--;
                        if (shadowPointer < 0)
                            shadowPointer = 4;
                        level = shadowPointer;
                        menuUpSound.Play();
                    }
                }
                // Outside trial mode only: steps the map up, with 4 wrapping to 0.
                if (right.Evaluate(input, ControllingPlayer, out playerIndex))
                {
                    if (!Guide.IsTrialMode)
                    {
                        shadowPointer++;
                        // wrap around!
                        if (shadowPointer > 4)
                            shadowPointer = 0;
                        level = shadowPointer;
                        menuDownSound.Play();
                    }
                }

               
            }

            else if (pageNumber == 2)
            {
            }
        }
        /// <summary>
        /// Draws in one Begin/End pair with ScreenManager.scales as the transform matrix, so every
        /// position below is in the coordinate space that matrix maps to the screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            this.ScreenManager.SpriteBatch.Begin(SpriteSortMode.FrontToBack,
                                                    BlendState.AlphaBlend, null, null, null, null, ScreenManager.scales);
            // For each row, the selector is placed in the column picked by its value, and the
            // label is drawn at x0, 27 pixels below the row top. The selected row is tinted white
            // and the others gray. Example: red unselected with row1 = 2 draws redSelect at (1388,
            // 384) and "Bot" at (192, 411), both gray. A value outside 0..2 draws nothing for that
            // row.
            if (pageNumber == 0)
            {
                this.ScreenManager.SpriteBatch.Draw(background, new Vector2(192, 108), Color.White);
               if (selectedEntry == 0)
                {
                    switch(row0)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(blueSelect, new Vector2(x1, y1), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0, y1+27), Color.White); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(blueSelect, new Vector2(x2, y1), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y1+27), Color.White); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(blueSelect, new Vector2(x3, y1), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y1+27), Color.White); break;
                    }
                }
                else
                    switch (row0)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(blueSelect, new Vector2(x1, y1), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0, y1+27), Color.Gray); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(blueSelect, new Vector2(x2, y1), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y1 + 27), Color.Gray); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(blueSelect, new Vector2(x3, y1), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y1 + 27), Color.Gray); break;
                    }
                // Red row at y2, same placement and tint rule as the blue row.
                if (selectedEntry == 1)
                {
                    switch (row1)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(redSelect, new Vector2(x1, y2), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0, y2 + 27), Color.White); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(redSelect, new Vector2(x2, y2), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y2 + 27), Color.White); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(redSelect, new Vector2(x3, y2), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y2 + 27), Color.White); break;
                    }
                }
                else
                    switch (row1)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(redSelect, new Vector2(x1, y2), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0, y2 + 27), Color.Gray); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(redSelect, new Vector2(x2, y2), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y2 + 27), Color.Gray); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(redSelect, new Vector2(x3, y2), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y2 + 27), Color.Gray); break;
                    }
                // Purple row at y3.
                if (selectedEntry == 2)
                {
                    switch (row2)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(purpleSelect, new Vector2(x1, y3), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0, y3+27), Color.White); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(purpleSelect, new Vector2(x2, y3), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y3 + 27), Color.White); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(purpleSelect, new Vector2(x3, y3), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y3+27), Color.White); break;
                    }
                }
                else
                    switch (row2)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(purpleSelect, new Vector2(x1, y3), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0,y3+27), Color.Gray); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(purpleSelect, new Vector2(x2, y3), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y3+27), Color.Gray); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(purpleSelect, new Vector2(x3, y3), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y3+27), Color.Gray); break;
                    }

                // Green row at y4.
                if (selectedEntry == 3)
                {
                    switch (row3)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(greenSelect, new Vector2(x1, y4), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0, y4+27), Color.White); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(greenSelect, new Vector2(x2, y4), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y4 + 27), Color.White); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(greenSelect, new Vector2(x3, y4), Color.White);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y4+27), Color.White); break;
                    }
                }
                else
                    switch (row3)
                    {
                        case 0: this.ScreenManager.SpriteBatch.Draw(greenSelect, new Vector2(x1, y4), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Off", new Vector2(x0, y4+27), Color.Gray); break;
                        case 1: this.ScreenManager.SpriteBatch.Draw(greenSelect, new Vector2(x2, y4), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Human", new Vector2(x0, y4+27), Color.Gray); break;
                        case 2: this.ScreenManager.SpriteBatch.Draw(greenSelect, new Vector2(x3, y4), Color.Gray);
                            this.ScreenManager.SpriteBatch.DrawString(Font1, "Bot", new Vector2(x0, y4+27), Color.Gray); break;
                    }
            }
            else if (pageNumber == 1)
            {
                
               // Shows the preview for the chosen map at the origin. Index 4 uses level5, and any
               // value outside 0..4 draws no preview.
               switch(level)
                {
                    case 0: this.ScreenManager.SpriteBatch.Draw(level0, new Vector2(0, 0), Color.White); break;
                    case 1: this.ScreenManager.SpriteBatch.Draw(level1, new Vector2(0, 0), Color.White); break;
                    case 2: this.ScreenManager.SpriteBatch.Draw(level2, new Vector2(0, 0), Color.White); break;
                    case 3: this.ScreenManager.SpriteBatch.Draw(level3, new Vector2(0, 0), Color.White); break;
                    case 4: this.ScreenManager.SpriteBatch.Draw(level5, new Vector2(0, 0), Color.White); break;
                }
            }


            // Submits everything queued since Begin.
            this.ScreenManager.SpriteBatch.End();
        }

        /// <summary>
        /// Empty override, so a cancel routed through the base MenuScreen does nothing here.
        /// Backing out is handled by the back action in HandleInput.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
        }

    }
}
