/*
 * Stand-in for Xbox Live sign-in and marketplace (Microsoft.Xna.Framework.GamerServices), which
 * MonoGame does not have and which is not rebuilt here. It answers as a console with nobody signed
 * in and the game unpaid: the game is in trial mode, the guide is never visible, no gamer is ever
 * signed in, and asking for a sign-in or the marketplace signs in and buys nothing.
 */
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The component the game adds so that the gamer services run; here there is nothing to run.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    /// <summary>
    /// The system guide: trial state, sign-in and marketplace.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// Nothing here can buy the game, so it stays in trial mode.
        /// </summary>
        private static bool isTrialMode = true;

        public static bool IsTrialMode
        {
            get { return isTrialMode; }
        }

        /// <summary>
        /// The guide is never shown over the game.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Asks for a sign-in; nobody can sign in here, so no gamer is added.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("Xbox Live stand-in: sign-in asked for " + paneCount + " player(s); nobody can sign in.");
        }

        /// <summary>
        /// Opens the marketplace; nothing can be bought here, so the game stays in trial mode.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Xbox Live stand-in: marketplace asked for by " + player + "; nothing is bought.");
        }
    }

    /// <summary>
    /// A player profile.
    /// </summary>
    public abstract class Gamer
    {
        private static SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        /// <summary>
        /// The gamers signed in on this machine: always none here.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        public string Gamertag { get; protected set; }
    }

    /// <summary>
    /// A gamer signed in on one controller.
    /// </summary>
    public sealed class SignedInGamer : Gamer
    {
        public bool IsGuest { get; private set; }

        public GamerPrivileges Privileges { get; private set; }
    }

    /// <summary>
    /// What a signed-in gamer's account allows.
    /// </summary>
    public sealed class GamerPrivileges
    {
        public bool AllowPurchaseContent { get; private set; }
    }

    /// <summary>
    /// The signed-in gamers by controller; nobody signs in, so it stays empty.
    /// </summary>
    public sealed class SignedInGamerCollection
    {
        public int Count
        {
            get { return 0; }
        }

        /// <summary>
        /// The gamer signed in on that controller, or null when there is none.
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return null; }
        }
    }
}
