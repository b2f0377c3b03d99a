/*
 * A gamepad for tests on a machine without one: an SDL2 virtual joystick, mapped as a game
 * controller, in the libSDL2-2.0.so.0 that MonoGame has already loaded and initialised. Once the
 * game has run a frame after it is attached, GamePad.GetState(PlayerIndex.One) sees it connected
 * and shows the buttons, D-pad and sticks set here. Create it after the GameHarness, dispose it
 * before the harness.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Xna.Framework.Input;

namespace FastFastLaserLaser3.Tests
{
    /// <summary>
    /// One virtual pad, attached on construction and detached on Dispose.
    /// </summary>
    public sealed class VirtualPad : IDisposable
    {
        const string Sdl = "libSDL2-2.0.so.0";

        /// <summary>
        /// SDL's joystick GUID, sixteen bytes passed and returned by value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct JoystickGuid
        {
            public ulong Low;
            public ulong High;
        }

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);
        [DllImport(Sdl)] static extern JoystickGuid SDL_JoystickGetDeviceGUID(int deviceIndex);
        [DllImport(Sdl)] static extern void SDL_JoystickGetGUIDString(JoystickGuid guid, byte[] text, int size);
        [DllImport(Sdl)] static extern int SDL_GameControllerAddMapping(byte[] mapping);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern void SDL_JoystickClose(IntPtr joystick);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualHat(IntPtr joystick, int hat, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)] static extern IntPtr SDL_GetError();

        /// <summary>
        /// The mapping's button numbers, in the order the mapping string names them.
        /// </summary>
        static readonly Buttons[] ButtonOrder =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
        };

        const string Mapping = "Virtual Pad,a:b0,b:b1,x:b2,y:b3,back:b4,guide:b5,start:b6," +
            "leftstick:b7,rightstick:b8,leftshoulder:b9,rightshoulder:b10," +
            "dpup:h0.1,dpdown:h0.4,dpleft:h0.8,dpright:h0.2," +
            "leftx:a0,lefty:a1,rightx:a2,righty:a3,lefttrigger:a4,righttrigger:a5,";

        readonly int deviceIndex;
        IntPtr joystick;

        public VirtualPad()
        {
            deviceIndex = SDL_JoystickAttachVirtual(2, 6, 15, 1);
            if (deviceIndex < 0)
                throw new InvalidOperationException("SDL_JoystickAttachVirtual: " + Error());

            byte[] guid = new byte[64];
            SDL_JoystickGetGUIDString(SDL_JoystickGetDeviceGUID(deviceIndex), guid, guid.Length);
            string guidText = Encoding.ASCII.GetString(guid, 0, Array.IndexOf(guid, (byte)0));
            if (SDL_GameControllerAddMapping(Encoding.ASCII.GetBytes(guidText + "," + Mapping + "\0")) < 0)
                throw new InvalidOperationException("SDL_GameControllerAddMapping: " + Error());

            joystick = SDL_JoystickOpen(deviceIndex);
            if (joystick == IntPtr.Zero)
                throw new InvalidOperationException("SDL_JoystickOpen: " + Error());
        }

        /// <summary>
        /// Holds a face, shoulder, stick or menu button down, or lets it go.
        /// </summary>
        public void Button(Buttons button, bool down)
        {
            int index = Array.IndexOf(ButtonOrder, button);
            if (index < 0)
                throw new ArgumentException("not a button of the pad: " + button);
            SDL_JoystickSetVirtualButton(joystick, index, (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// Sets the D-pad from SDL's hat bits: 1 up, 2 right, 4 down, 8 left, 0 centred.
        /// </summary>
        public void Hat(byte value)
        {
            SDL_JoystickSetVirtualHat(joystick, 0, value);
        }

        /// <summary>
        /// Sets an axis: 0/1 left stick x/y, 2/3 right stick x/y, 4/5 left/right trigger.
        /// </summary>
        public void Axis(int axis, short value)
        {
            SDL_JoystickSetVirtualAxis(joystick, axis, value);
        }

        static string Error()
        {
            return Marshal.PtrToStringAnsi(SDL_GetError());
        }

        public void Dispose()
        {
            if (joystick == IntPtr.Zero)
                return;
            SDL_JoystickClose(joystick);
            joystick = IntPtr.Zero;
            SDL_JoystickDetachVirtual(deviceIndex);
        }
    }
}
