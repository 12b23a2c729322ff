/*
 * Draws an input-source icon with a small attribute note (background, border and glyph) on an
 * existing entity, given an upgrade or trophy type. Each constructor splits its type into a source
 * (keyboard, mouse, idle) and an attribute (power, combo, maintain). Show turns these into
 * textures and a color code and adds four dimmed sprites. Highlight recolors those same four
 * sprites toward the source color, so it must follow Show. Unmapped cases fall back to the close
 * icon and the Other color.
 */
using Idle3.Sources.Engine;
using Idle3.Sources.Types;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Nez;
using Nez.Sprites;

namespace Idle3.Sources.Widgets.Item
{
    internal class WSourceAttribute
    {
        private Sprite m_icon;
        private Sprite m_note;
        private Sprite m_noteBg;
        private Sprite m_noteBorder;
        /// <summary>
        /// Set by Show from the source and read again by Highlight, so both looks use the same
        /// source color.
        /// </summary>
        private Colors m_noteColorCode;

        private SourceTypes m_source;
        private AttributeTypes m_attribute;

        private Entity m_entity;
        private uint m_layer;

        public WSourceAttribute(Upgrades type, Entity parent, uint layer)
        {
            // Each upgrade name pairs a source with an attribute, and the two switches separate
            // them: MouseCombo gives Mouse and Combo. Any other upgrade gets Unknown for both.
            switch (type)
            {
                case Upgrades.KeyboardPower:
                case Upgrades.KeyboardCombo:
                case Upgrades.KeyboardSave:
                    m_source = SourceTypes.Keyboard;
                    break;

                case Upgrades.MousePower:
                case Upgrades.MouseCombo:
                case Upgrades.MouseSave:
                    m_source = SourceTypes.Mouse;
                    break;

                case Upgrades.IdlePower:
                case Upgrades.IdleCombo:
                case Upgrades.IdleSave:
                    m_source = SourceTypes.Idle;
                    break;

                default:
                    m_source = SourceTypes.Unknown;
                    break;
            }
            switch (type)
            {
                case Upgrades.KeyboardPower:
                case Upgrades.MousePower:
                case Upgrades.IdlePower:
                    m_attribute = AttributeTypes.Power;
                    break;

                case Upgrades.KeyboardCombo:
                case Upgrades.MouseCombo:
                case Upgrades.IdleCombo:
                    m_attribute = AttributeTypes.Combo;
                    break;

                case Upgrades.KeyboardSave:
                case Upgrades.MouseSave:
                case Upgrades.IdleSave:
                    // Save upgrades map to the Maintain attribute.
                    m_attribute = AttributeTypes.Maintain;
                    break;

                default:
                    m_attribute = AttributeTypes.Unknown;
                    break;
            }

            m_entity = parent;
            m_layer = layer;
        }

        /// <summary>
        /// Trophy overload. Only power and combo trophies are mapped, with no Maintain case, and
        /// every other trophy gets Unknown for both source and attribute.
        /// </summary>
        public WSourceAttribute(Idle3.Sources.Types.Trophies type, Entity parent, uint layer)
        {
            switch (type)
            {
                case Idle3.Sources.Types.Trophies.KeyboardCombo:
                case Idle3.Sources.Types.Trophies.KeyboardPower:
                    m_source = SourceTypes.Keyboard;
                    break;

                case Idle3.Sources.Types.Trophies.MousePower:
                case Idle3.Sources.Types.Trophies.MouseCombo:
                    m_source = SourceTypes.Mouse;
                    break;

                case Idle3.Sources.Types.Trophies.IdlePower:
                case Idle3.Sources.Types.Trophies.IdleCombo:
                    m_source = SourceTypes.Idle;
                    break;

                default:
                    m_source = SourceTypes.Unknown;
                    break;
            }
            switch (type)
            {
                case Idle3.Sources.Types.Trophies.IdlePower:
                case Idle3.Sources.Types.Trophies.MousePower:
                case Idle3.Sources.Types.Trophies.KeyboardPower:
                    m_attribute = AttributeTypes.Power;
                    break;

                case Idle3.Sources.Types.Trophies.IdleCombo:
                case Idle3.Sources.Types.Trophies.MouseCombo:
                case Idle3.Sources.Types.Trophies.KeyboardCombo:
                    m_attribute = AttributeTypes.Combo;
                    break;

                default:
                    m_attribute = AttributeTypes.Unknown;
                    break;
            }

            m_entity = parent;
            m_layer = layer;
        }

        public void Show()
        {
            Texture2D iconTexture;

            // The source picks both the main icon texture and the color code used by the note's
            // border and glyph.
            switch (m_source)
            {
                case SourceTypes.Idle:
                    {
                        iconTexture = ResourceManager.GetTexture(Resources.IconIdle);
                        m_noteColorCode = Colors.Idle;
                    }
                    break;

                case SourceTypes.Keyboard:
                    {
                        iconTexture = ResourceManager.GetTexture(Resources.IconKeyboard);
                        m_noteColorCode = Colors.Keyboard;
                    }
                    break;

                case SourceTypes.Mouse:
                    {
                        iconTexture = ResourceManager.GetTexture(Resources.IconMouse);
                        m_noteColorCode = Colors.Mouse;
                    }
                    break;

                default:
                    {
                        iconTexture = ResourceManager.GetTexture(Resources.CloseIcon);
                        m_noteColorCode = Colors.Other;

                    }
                    break;
            }

            Texture2D noteIconTexture;

            // The attribute picks only the glyph shown inside the note.
            switch (m_attribute)
            {
                case AttributeTypes.Power:
                    {
                        noteIconTexture = ResourceManager.GetTexture(Resources.ItemPowTitle);
                    }
                    break;

                case AttributeTypes.Combo:
                    {
                        noteIconTexture = ResourceManager.GetTexture(Resources.ItemCmbTitle);
                    }
                    break;

                case AttributeTypes.Maintain:
                    {
                        noteIconTexture = ResourceManager.GetTexture(Resources.ItemMntTitle);
                    }
                    break;

                default:
                    {
                        noteIconTexture = ResourceManager.GetTexture(Resources.CloseIcon);

                    }
                    break;
            }

            // The main icon sits on layer 2, behind the note, and stays dim grey until Highlight
            // sets it to opaque white.
            m_icon = m_entity.addComponent(new Sprite(iconTexture));
            m_icon.setRenderLayer(2);
            m_icon.setColor(new Color(50, 50, 50, 50));

            m_noteBorder = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.ItemTitleBorder)));
            // Shifting by half the size plus 2 moves the note up and to the left. For a 20×10
            // texture the offset is (-12, -7).
            m_noteBorder.setLocalOffset(new Vector2(-2 - m_noteBorder.width / 2, -2 - m_noteBorder.height / 2));
            m_noteBorder.setRenderLayer(0);
            // The border and glyph start in the shadow shade of the source color, and the
            // background in the enabled note color.
            m_noteBorder.setColor(SkinManager.Shadow(m_noteColorCode));

            m_noteBg = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.ItemTitleBg)));
            m_noteBg.setLocalOffset(new Vector2(-2 - m_noteBg.width / 2, -2 - m_noteBg.height / 2));
            m_noteBg.setRenderLayer(1);
            m_noteBg.setColor(SkinManager.GetColor(Colors.ItemNoteEnabled));

            m_note = m_entity.addComponent(new Sprite(noteIconTexture));
            // The glyph shifts one pixel further on each axis than the background and border.
            m_note.setLocalOffset(new Vector2(-2 - m_note.width / 2 - 1, -2 - m_note.height / 2 - 1));
            m_note.setRenderLayer(0);
            m_note.setColor(SkinManager.Shadow(m_noteColorCode));
        }

        /// <summary>
        /// Uses the sprites created by Show. This swaps shadow shades for full source colors and
        /// the background for the activated note color.
        /// </summary>
        public void Highlight()
        {
            m_icon.setColor(new Color(255, 255, 255, 255));
            m_note.setColor(SkinManager.GetColor(m_noteColorCode));
            m_noteBg.setColor(SkinManager.GetColor(Colors.ItemNoteActivated));
            m_noteBorder.setColor(SkinManager.GetColor(m_noteColorCode));
        }
    }
}
