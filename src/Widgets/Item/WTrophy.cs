/*
 * Base trophy widget that adds a rank badge to a WIcon. On a visible refresh with no badge yet,
 * Refresh calls ShowRank before the base clears the dirty state. Rank 1 adds nothing, so
 * m_rankIcon stays null and later visible refreshes call ShowRank again, which returns at once.
 * Rank 2 adds a bare badge. Higher ranks add a badge plus the number rank minus one, drawn in
 * white with an outline font in front of it.
 */
namespace Idle3.Sources.Widgets.Item
{
    using Idle3.Sources.Engine;

    using Microsoft.Xna.Framework;

    using Nez;
    using Nez.BitmapFonts;
    using Nez.Sprites;

    using System;

    using Idle3.Sources.Types;

    internal class WTrophy : WIcon
    {
        private readonly UInt64 m_rank;
        private Sprite m_rankIcon;
        private Text m_rankValueText;
        private Text m_rankValueOutline;
        private Color m_rankValueOutlineColor;

        protected readonly Trophies m_type;

        protected WTrophy(Trophies type, Transform parent, UInt64 rank) : base(parent, type.ToString())
        {
            m_type = type;
            m_rank = rank;
        }

        /// <summary>
        /// Every trophy type gets a WTrophyCommon from this factory, whatever its type.
        /// </summary>
        public static WTrophy Create(Trophies type, Transform parent, UInt64 rank)
        {
            return new WTrophyCommon(type, parent, rank);
        }

        public override void Refresh()
        {
            if (Visible && m_rankIcon == null)
            {
                ShowRank();
            }

            base.Refresh();
        }

        public void ShowRank()
        {
            if (m_rank == 1)
            {
                return;
            }

            if (m_rank == 2)
            {
                m_rankIcon = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.TrophyRankIcon)));
                // With no number to show, the badge alone goes on layer 0.
                m_rankIcon.setLocalOffset(new Vector2(10.0f, 10.0f));
                m_rankIcon.setRenderLayer(0);
                return;
            }

            // The badge sits on layer 2, behind the number text on layers 1 and 0 (a lower layer
            // draws in front), so the digits draw on top of the badge.
            m_rankIcon = m_entity.addComponent(new Sprite(ResourceManager.GetTexture(Resources.TrophyRankIcon)));
            m_rankIcon.setLocalOffset(new Vector2(10.0f, 10.0f));
            m_rankIcon.setRenderLayer(2);

            BitmapFont tFont = ResourceManager.GetBitmapFont(Fonts.Rabbitmapism12);
            tFont.spacing = 1.0f;
            // The number shown is one less than the rank, so rank 5 reads 4. It is right-aligned
            // at offset (4, 5), and the outline below uses the same offset so the two overlap.
            m_rankValueText = m_entity.addComponent(new Text(tFont, (m_rank - 1).ToString(), new Vector2(4.0f, 5.0f), Color.White));
            m_rankValueText.setHorizontalAlign(HorizontalAlign.Right);
            m_rankValueText.setRenderLayer(1);

            // The outline font is drawn on layer 0, in front of the fill text at the same offset,
            // to give the digits a border.
            tFont = ResourceManager.GetBitmapFont(Fonts.RabbitmapismOutline12);
            tFont.spacing = 1.0f;
            m_rankValueOutline = m_entity.addComponent(new Text(tFont, (m_rank - 1).ToString(), new Vector2(4.0f, 5.0f), Color.Transparent));
            m_rankValueOutline.setHorizontalAlign(HorizontalAlign.Right);
            m_rankValueOutline.setRenderLayer(0);

            // The outline text is created transparent. UpdateColors only stores the adjusted
            // colour, and setColor then applies it.
            UpdateColors();
            m_rankValueOutline.setColor(m_rankValueOutlineColor);
        }

        public void UpdateColors()
        {
            // This is read from MainWindow each call, so calling it again picks up the current
            // adjusted outline colour.
            m_rankValueOutlineColor = MainWindow.GetAdjustedColor(AdjustableColors.TextOutline);
        }
    }
}
