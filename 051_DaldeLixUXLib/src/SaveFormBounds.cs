using Microsoft.Win32;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// Saves a form's bounds under HKEY_CURRENT_USER and restores them. Each value name is
    /// regKeyValue plus _Left, _Top, _Right or _Bottom.
    /// </summary>
    public class SaveFormBounds
    {
        private const string defaultKeyValue = "WindowState";
        private readonly string regKeyPath;
        private readonly string regKeyValue;

        public SaveFormBounds(string regKeyPath) : this(regKeyPath, defaultKeyValue)
        {
        }

        public SaveFormBounds(string regKeyPath, string regKeyValue)
        {
            this.regKeyPath = regKeyPath;
            this.regKeyValue = regKeyValue;
        }

        public bool LoadState(Form form)
        {
            return LoadState(form, Size.Empty);
        }

        public bool LoadState(Form form, Size defaultSize)
        {
            return LoadState(form, defaultSize, Size.Empty);
        }

        /// <summary>
        /// Loads the form's location and size from the registry.  If headerSize is
        /// provided the location and header size is checked to make sure it is within
        /// one of the displays.  This will guarantee that the header is visible.
        /// </summary>
        /// <param name="form">Form that is being initialized.</param>
        /// <param name="defaultSize">Default size of the form if it is not in the registry.</param>
        /// <param name="headerSize">The size of the header of the form.</param>
        /// <returns>True if location was loaded from the registry.</returns>
        public bool LoadState(Form form, Size defaultSize, Size headerSize)
        {
            Rectangle formLocSize = Rectangle.Empty;
            // This returns true whenever the key exists, even if the four values are missing and
            // read as 0.
            bool fMoveWindow = GetRegKeyRect(ref formLocSize);

            // check to make sure that some part of the form header is within the bounds of a screen
            if (fMoveWindow)
            {
                bool visible = false;

                // With no headerSize the whole saved rectangle is tested. Otherwise only a strip
                // of headerSize at the saved location is tested, so the title area must overlap
                // some screen.
                Rectangle headerLocation = headerSize == Size.Empty ?
                    formLocSize : new Rectangle(formLocSize.Location, headerSize);

                foreach (Screen screen in Screen.AllScreens)
                {
                    if (screen.Bounds.IntersectsWith(headerLocation))
                    {
                        visible = true;
                    }
                }

                // if no form header, it's not visible, so clear out the location/size
                if (!visible)
                {
                    // Bounds that fall outside every current screen are dropped, for example after
                    // a monitor is unplugged. The form then keeps its own or the default size.
                    formLocSize = Rectangle.Empty;
                }
            }

            // restore the form location and size if we have it
            if (formLocSize != Rectangle.Empty)
            {
                form.Bounds = formLocSize;
            }
            else if (defaultSize != Size.Empty)
            {
                form.Size = defaultSize;
            }

            // This reports whether the key was found, not whether the bounds were applied. A
            // dropped off-screen rectangle still returns true.
            return fMoveWindow;
        }

        public void SaveState(Form f)
        {
            // save location and size if the window is restored
            SetRegKeyRect((f.WindowState == FormWindowState.Normal) ? f.Bounds : f.RestoreBounds);
        }

        private bool GetRegKeyRect(ref Rectangle rect)
        {
            bool fOk = false;
            RegistryKey keyBase = Registry.CurrentUser;
            RegistryKey key;

            key = keyBase.OpenSubKey(regKeyPath);
            if (key != null)
            {
                // The (int) cast throws if a value was stored as anything other than a DWORD.
                int left = (int)key.GetValue(String.Format("{0}_Left", regKeyValue), 0);
                int top = (int)key.GetValue(String.Format("{0}_Top", regKeyValue), 0);
                int right = (int)key.GetValue(String.Format("{0}_Right", regKeyValue), 0);
                int bottom = (int)key.GetValue(String.Format("{0}_Bottom", regKeyValue), 0);

                // Right and bottom are stored rather than width and height. Left 100 and right 900
                // give width 800.
                rect = new Rectangle(left, top, right - left, bottom - top);

                key.Close();

                fOk = true;
            }

            return fOk;
        }

        private bool SetRegKeyRect(Rectangle rect)
        {
            bool fOk = false;
            RegistryKey keyBase = Registry.CurrentUser;
            RegistryKey key;

            key = keyBase.CreateSubKey(regKeyPath);
            if (key != null)
            {
                key.SetValue(String.Format("{0}_Left", regKeyValue), rect.Left, RegistryValueKind.DWord);
                key.SetValue(String.Format("{0}_Top", regKeyValue), rect.Top, RegistryValueKind.DWord);
                key.SetValue(String.Format("{0}_Right", regKeyValue), rect.Right, RegistryValueKind.DWord);
                key.SetValue(String.Format("{0}_Bottom", regKeyValue), rect.Bottom, RegistryValueKind.DWord);

                key.Close();

                fOk = true;
            }

            return fOk;
        }
    }
}
