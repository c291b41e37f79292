using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DaldeLix.Common;
using DaldeLix.Interfaces;
using DaldeLix.UXLib.Controls;
using DaldeLix.UXLib.Console;
using DaldeLix.UXLib.Dialogs;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// Contract the console host offers to its plugins: events, host identity, home page tiles,
    /// gear menu items, plugin lookup, named framework events and message boxes.
    /// </summary>
    public interface IConsole : IPluginManagerExposer
    {
        /// <summary>
        /// Lets plugins react before the host form closes.
        /// </summary>
        event EventHandler           FormClosingEvent;
        event LogEventHandler        LogEvent;
        event EventHandler           PanelAssociatedEvent;
        event EventHandler           PluginsLoadedEvent;
        /// <summary>
        /// Host identity strings that plugins can read but not set.
        /// </summary>
        string                       CompanyName                 { get; }
        string                       HelpFilePath                { get; }
        Log                          Log                         { get; }
        Form                         ParentForm                  { get; }
        string                       ProductName                 { get; }
        string                       ProductRegKey               { get; }
        string                       UserDisplayName             { get; }
        string                       UserLogonName               { get; }

        /// <summary>
        /// Adds a menu item to the Application Gear Menu
        /// </summary>
        /// <param name="menuItemText">Text to display for the menu item.</param>
        /// <param name="menuPosition">Position of the Menu Item (0 based).</param>
        /// <param name="clickEvent">Click event handler.</param>
        /// <returns>Gear menu item.</returns>
        UXToolStripMenuItem AddGearMenuItem( string menuItemText, int menuPosition,
            EventHandler clickEvent );

        /// <summary>
        /// Adds a tile (or other UI element) to the home page.
        /// </summary>
        /// <param name="tile">Control to add.</param>
        /// <param name="position">Position at which to add the tile.</param>
        void AddTileToHomePage( System.Windows.Forms.Control tile, int position );

        /// <summary>
        /// Delefes a menu item from the Application Gear Menu
        /// </summary>
        /// <param name="menuItem">Instance of the menu item.</param>
        void DeleteGearMenuItem( ToolStripMenuItem menuItem );

        /// <summary>
        /// Looks a tile up by name; the contract does not say what comes back when no tile matches.
        /// </summary>
        UXTile FindTileOnHomePage( string name );

        /// <summary>
        /// Looks a tile up by its position on the home page, in the same position scheme that
        /// AddTileToHomePage uses.
        /// </summary>
        UXTile FindTileOnHomePageAtPosition( int position );

        /// <summary>
        /// Three ways to find a single plugin: by Guid, by string id, or by the interface it
        /// implements.
        /// </summary>
        IFrameworkPlugin FindPluginByGuid( Guid guid );
        IFrameworkPlugin FindPluginById( string id );
        IFrameworkPlugin FindPluginByType( Type interfaceType );
        /// <summary>
        /// Generic form of FindPluginByType, where the type argument stands in for the Type
        /// parameter.
        /// </summary>
        T                FindPluginByType<T>();

        /// <summary>
        /// Finds matching plugins.
        /// </summary>
        /// <param name="interfaceType">The interface type.</param>
        /// <exception cref="System.ArgumentException">Interface type must be IConsolePlugin which includes these interfaces: IConsolePagePlugin, IConsoleHomePagePlugin, IConsoleNavPagePlugin, IConsolePolicyPagePlugin, IConsolePanelPlugin, IConsoleSettingPanelPlugin, IConsoleNotificationPanelPlugin, IConsoleCategoryPagePlugin, IConsoleLeftNavPanelPlugin, IConsoleToolPlugin, IWizardPagePlugin, IWizardPanelPlugin, IConsoleUiFormPlugin</exception>
        /// <exception cref="System.ArgumentNullException">The interface type cannot be null</exception>
        List<IFrameworkPlugin> FindPluginsByType( Type interfaceType );

        /// <summary>
        /// Logs a plugin exception.
        /// </summary>
        /// <param name="plugin">Plugin that threw the exception.</param>
        /// <param name="ex">The exception to log.</param>
        /// <param name="method">Name of the method where the exception occurred.</param>
        void LogPluginException( object plugin, Exception ex, string method );

        /// <summary>
        /// Raises an event.
        /// </summary>
        /// <param name="eventName">Name of the framework event.</param>
        /// <param name="sender">Sender of the event (optional).</param>
        /// <param name="e">Event arguments (optional).</param>
        void RaiseEvent( string eventName, object sender, EventManagerArgs e );

        /// <summary>
        /// Registers for an event.
        /// </summary>
        /// <param name="eventName">Name of the framework event to register for.</param>
        /// <param name="handler">Callback to call when event occurs.</param>
        void RegisterForEvent( string eventName, EventManagerHandler handler );

        /// <summary>
        /// Unregisters for an event.
        /// </summary>
        /// <param name="eventName">Name of the framework event to unregister for.</param>
        /// <param name="handler">Callback to call when event occurs.</param>
        void UnregisterForEvent( string eventName, EventManagerHandler handler );

        /// <summary>
        /// Sets the redraw flag that the framework reviews on each pass of the UI loop.
        /// It will force the framework to redraw ASAP. Useful for updating the position
        /// of the mouse cursor even during lengthy synchronous call-tree stacks.
        /// </summary>
        void RedrawWindow();

        /// <summary>
        /// Removes a tile (or other UI element) from the home page.
        /// </summary>
        /// <param name="tile">Tile to remove.</param>
        void RemoveTileFromHomePage( UXTile tile );

        /// <summary>
        /// Makes the home page plugin visible and bing the UI to the foreground
        /// </summary>
        void ShowHomePage();

        /// <summary>
        /// Show a message box.
        /// </summary>
        /// <param name="text">Text to display on the message box.</param>
        /// <param name="caption">Caption for the message box.</param>
        /// <param name="buttons">Buttons configuration.</param>
        /// <returns>Result of the user's interaction with the message box.</returns>
        DialogResult ShowMessageBox( string text, string caption, UXDialogButtons buttons );

        /// <summary>
        /// Show a message box.
        /// </summary>
        /// <param name="text">Text to display on the message box.</param>
        /// <param name="caption">Caption for the message box.</param>
        /// <param name="buttons">Buttons configuration.</param>
        /// <param name="icon">Icon to display on the message box.</param>
        /// <returns>Result of the user's interaction with the message box.</returns>
        DialogResult ShowMessageBox( string text, string caption, UXDialogButtons buttons,
            UXMessageBoxIcons icon );

        /// <summary>
        /// Show a message box.
        /// </summary>
        /// <param name="text">Text to display on the message box.</param>
        /// <param name="caption">Caption for the message box.</param>
        /// <param name="buttons">Buttons configuration.</param>
        /// <param name="icon">Icon to display on the message box.</param>
        /// <param name="defaultButton">The message box's default button.</param>
        /// <returns>Result of the user's interaction with the message box.</returns>
        DialogResult ShowMessageBox( string text, string caption, UXDialogButtons buttons,
            UXMessageBoxIcons icon, UXDialogDefaultButton defaultButton );

        /// <summary>
        /// Shows the specified page plugin.
        /// </summary>
        /// <param name="plugin">Page plugin to show.</param>
        void ShowPlugin( IConsolePagePlugin plugin );

        /// <summary>
        /// Shows the page plugin with the specified id.
        /// </summary>
        /// <param name="id">Id of the page plugin.</param>
        void ShowPluginById( string id );

        /// <summary>
        /// Unloads the specified plugin.
        /// </summary>
        /// <param name="plugin">Plugin to unload.</param>
        void UnloadPlugin( IConsolePlugin plugin );
    }
}
