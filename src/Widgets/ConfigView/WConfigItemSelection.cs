/*
 * Base for a config row that steps through every value of an enum T with left and right buttons
 * and shows the current value's name. The options come from Enum.GetValues, m_value is the index
 * of the current one, and each step asks the subclass's SetOption to apply the new value; a
 * refusal puts the index back. The left button is hidden at the first option, the right one at the
 * last.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Nez;
using Nez.BitmapFonts;
using Nez.Sprites;
using Idle3.Sources.Engine;

namespace Idle3.Sources.Widgets.ConfigView
{
    abstract class WConfigItemSelection<T> : WConfigItem
    {
        protected List<T> m_options;
        int m_value;

        readonly Text m_description;
        readonly WConfigButton m_leftButton;
        readonly WConfigButton m_rightButton;

        protected abstract bool SetOption(T newActive);

        public WConfigItemSelection(string name, Vector2 pos, Transform parent, T value) :
            base(name, pos, parent)
        {
            m_options = new List<T>();
            // T must be an enum type, since Enum.GetValues throws for any other type.
            foreach (var configEntry in System.Enum.GetValues(typeof(T)))
                m_options.Add((T)configEntry);
            m_value = m_options.IndexOf(value);

            BitmapFont fairfaxFont = ResourceManager.GetBitmapFont(Fonts.Fairfax24);
            // The label starts transparent; UpdateColor gives it the adjusted config text color
            // now and on every later color update until Dispose unsubscribes.
            m_description = m_entity.addComponent(new Text(fairfaxFont, value.ToString(), new Vector2(2, 0), Color.Transparent));
            m_description.setLocalOffset(new Vector2(240, 0));
            m_description.setHorizontalAlign(HorizontalAlign.Center);
            m_description.setRenderLayer(0);

            m_leftButton = new WConfigButton(name + "-left", Resources.Square, new Vector2(160, 6), m_entity.transform, PreviousOption);
            m_rightButton = new WConfigButton(name + "-right", Resources.Square, new Vector2(306, 6), m_entity.transform, NextOption);
            // With three options and the current value at index 2, the left button is enabled and
            // the right one hidden.
            if (m_value == 0)
                m_leftButton.Hide();
            else
                m_leftButton.Enable();
            if (m_value == m_options.Count - 1)
                m_rightButton.Hide();
            else
                m_rightButton.Enable();

            MainWindow.OnColorUpdate += UpdateColor;
            UpdateColor();
        }

        private void UpdateColor()
        {
            m_description.setColor(MainWindow.GetAdjustedColor(AdjustableColors.ConfigText));
        }

        private void PreviousOption()
        {
            // Index m_value - 1 is tried first; on success, arriving at Count - 2 means the step
            // left the last option, so the right button returns, and with only two options both
            // checks hold at index 0.
            if (SetOption(m_options[--m_value]))
            {
                if (m_value == m_options.Count - 2)
                {
                    m_rightButton.Enable();
                    m_rightButton.Show();
                }
                if (m_value == 0)
                {
                    m_leftButton.Disable();
                    m_leftButton.Hide();
                }
                m_description.setText(m_options[m_value].ToString());
            }
            else
                ++m_value;
        }

        private void NextOption()
        {
            // Mirrors PreviousOption: reaching index 1 means the step left the first option, so
            // the left button comes back.
            if (SetOption(m_options[++m_value]))
            {
                if (m_value == 1)
                {
                    m_leftButton.Enable();
                    m_leftButton.Show();
                }
                if (m_value == m_options.Count - 1)
                {
                    m_rightButton.Disable();
                    m_rightButton.Hide();
                }
                m_description.setText(m_options[m_value].ToString());
            }
            else
                --m_value;
        }

        public override void Dispose()
        {
            base.Dispose();
            m_leftButton.Dispose();
            m_rightButton.Dispose();
            MainWindow.OnColorUpdate -= UpdateColor;
        }
    }
}
