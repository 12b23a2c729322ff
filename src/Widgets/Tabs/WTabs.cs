/*
 * Keeps at most one tab per view and switches between views. Enable creates the tab on the left or
 * right panel according to the view, registers it and fires OnTabEnabled. Repeated and unsupported
 * views do nothing. Open ignores the current view and unregistered ones, installs a fresh view
 * widget through MainWindow.SetView, then swaps which tab is active and records MainWindow.View.
 */
using Idle3.Sources.Widgets.ConfigView;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;

namespace Idle3.Sources.Widgets.Tabs
{
    internal class WTabs
    {
        public Action OnTabEnabled = null;

        private WTabsLeft m_tabsLeft;
        private WTabsRight m_tabsRight;

        private readonly Dictionary<View, WTab> m_registeredTabs;

        public uint Count
        {
            get
            {
                return (uint)m_registeredTabs.Count;
            }
        }

        public WTabs()
        {
            m_registeredTabs = new Dictionary<View, WTab>();

            // The panels turn opposite ways, left by -90 degrees and right by 90, on either side
            // of the content.
            m_tabsLeft = new WTabsLeft(new Vector2(-37, 29), -90);
            m_tabsRight = new WTabsRight(new Vector2(374, 29), 90);
        }

        private void Register(View view, WTab tab)
        {
            // Dictionary.Add throws on a duplicate key. Enable checks ContainsKey first, so a view
            // reaches this only once.
            m_registeredTabs.Add(view, tab);
        }

        public void Enable(View view)
        {
            if (m_registeredTabs.ContainsKey(view))
                return;

            WTab tab = null;

            switch (view)
            {
                case View.Board:
                    tab = m_tabsRight.CreateBoardTab();
                    break;

                case View.Showcase:
                    tab = m_tabsRight.CreateShowcaseTab();
                    break;

                case View.Config:
                    tab = m_tabsLeft.CreateConfigTab();
                    break;

                case View.Tutorial:
                    tab = m_tabsLeft.CreateHelpTab();
                    break;

                default:
                    return;
            }

            Register(view, tab);
            OnTabEnabled?.Invoke();
        }

        public void Open(View view)
        {
            // Reopening the current view returns early, so its widget is not rebuilt.
            if (MainWindow.View == view)
                return;

            if (!m_registeredTabs.ContainsKey(view))
                return;

            // Each switch builds a new view widget at its content position.
            switch (view)
            {
                case View.Board:
                    MainWindow.SetView(new WBoard(new Vector2(37, 29)));
                    break;

                case View.Config:
                    MainWindow.SetView(new WConfig(new Vector2(39, 31)));
                    break;

                case View.Tutorial:
                    MainWindow.SetView(new WTutorial(new Vector2(39, 31)));
                    break;

                case View.Showcase:
                    MainWindow.SetView(new WShowcase(new Vector2(37, 29)));
                    break;
            }

            // The previous view's tab is deactivated before MainWindow.View is overwritten;
            // View.None means no tab was active yet.
            if (MainWindow.View != View.None)
                m_registeredTabs[MainWindow.View].Deactivate();

            m_registeredTabs[view].Activate();

            MainWindow.View = view;
        }
    }
}
