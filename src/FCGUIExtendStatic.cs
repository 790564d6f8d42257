/*
 * Wraps Unity's immediate-mode GUI calls for groups, scroll views, labels, sprites and styled
 * buttons, and keeps static bookkeeping beside them. Each Begin call pushes its rect onto a shared
 * stack, with the top at index 0. It also folds the rect's position, less any scroll offset, into
 * AddedValue, giving a running offset for the innermost open area. The matching End call pops the
 * rect and reverses that step, so Begin and End calls must pair in nesting order, as Unity's own
 * calls require. A separate method, run for each GUI event, measures how far the pointer moves
 * between press and release and sets IsEnableClicked from that distance.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


    public class FCGUIExtendStatic
    {
        /// <summary>
        /// Fallback returned for sprite names with no map entry; it can be replaced through
        /// RtEmpty, so it need not stay all zeros.
        /// </summary>
        static Rect m_rtEmpty = new Rect(0, 0, 0, 0);
        /// <summary>
        /// Running sum of nested Begin positions minus scroll offsets; its width and height are
        /// those of the innermost open area only.
        /// </summary>
        static Rect m_rtAddedValue;
        /// <summary>
        /// Scroll offset of the innermost open scroll view; it is restored from the scroll stack as
        /// views end.
        /// </summary>
        static Vector2 m_v2ScrollPos;
        /// <summary>
        /// Rect of the innermost open area; End steps subtract its position.
        /// </summary>
        static Rect m_rtLastAddedValue;
        /// <summary>
        /// Pointer position at the last recorded press; an x of 0 means no press is recorded.
        /// </summary>
        static Vector2 m_v2MousePosition;
        /// <summary>
        /// Maps a sprite name to a fixed rect; it is public, so callers may fill it before the
        /// first lookup.
        /// </summary>
        public static Dictionary<String, Rect> m_mpExceptionBoderSize = new Dictionary<String, Rect>();

        public static Rect RtEmpty
        {
            get { return m_rtEmpty; }
            set { m_rtEmpty = value; }
        }

        public static Vector2 ScrollPos
        {
            get { return m_v2ScrollPos; }
            set { m_v2ScrollPos = value; }
        }

        public static Rect AddedValue
        {
            get { return m_rtAddedValue; }
            set { m_rtAddedValue = value; }
        }

        /// <summary>
        /// Stack of open group and scroll view rects, newest at index 0; groups and scroll views
        /// share this one stack.
        /// </summary>
        static List<Rect> m_lstAddValue = new List<Rect>();
        /// <summary>
        /// Scroll positions for scroll views only; groups push nothing here.
        /// </summary>
        static List<Vector2> m_lstScrollPos = new List<Vector2>();

        /// <summary>
        /// Cleared when the pointer moves more than 15 units between press and release, as
        /// OnUpdateMousePosition decides.
        /// </summary>
        public static bool IsEnableClicked = true;

        /// <summary>
        /// Adds the three defaults only while the map is empty, so entries a caller adds beforehand
        /// keep the defaults out. Unknown names return the fallback rect.
        /// </summary>
        public static Rect getExceptionBoderBySpriteName(String szSprite)
        {
            if (m_mpExceptionBoderSize.Count == 0)
            {
                m_mpExceptionBoderSize.Add("window", new Rect(175, 102, 175, 33));
                m_mpExceptionBoderSize.Add("window_inbox", new Rect(8, 8, 8, 8));
                m_mpExceptionBoderSize.Add("window_small", new Rect(35, 65, 35, 35));
            }

            if (m_mpExceptionBoderSize.ContainsKey(szSprite))
            {
                return m_mpExceptionBoderSize[szSprite];
            }

            return m_rtEmpty;
        }

        public static int m_nBeginScrollCount = 0;
        /// <summary>
        /// Example: with AddedValue at zero, position (10, 20, 100, 50) and scroll (0, 5) give
        /// AddedValue (10, 15, 100, 50), since scrolling shifts the content up. Only scroll views
        /// change m_nBeginScrollCount.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scroll_pos, Rect view_rect)
        {
            m_lstAddValue.Insert(0, position);
            m_lstScrollPos.Insert(0, scroll_pos);
            m_rtLastAddedValue = position;
            m_v2ScrollPos = scroll_pos;

            m_rtAddedValue.x += m_rtLastAddedValue.x;
            m_rtAddedValue.x -= m_v2ScrollPos.x;
            m_rtAddedValue.y += m_rtLastAddedValue.y;
            m_rtAddedValue.y -= m_v2ScrollPos.y;

            m_rtAddedValue.width = m_rtLastAddedValue.width;
            m_rtAddedValue.height = m_rtLastAddedValue.height;

            m_nBeginScrollCount++;

            return UnityEngine.GUI.BeginScrollView(position, scroll_pos, view_rect);
        }

        public static void BeginGroup(Rect position)
        {
            m_lstAddValue.Insert(0, position);
            m_rtLastAddedValue = position;

            m_rtAddedValue.x += m_rtLastAddedValue.x;
            m_rtAddedValue.y += m_rtLastAddedValue.y;

            m_rtAddedValue.width = m_rtLastAddedValue.width;
            m_rtAddedValue.height = m_rtLastAddedValue.height;

            UnityEngine.GUI.BeginGroup(position);
        }

        public static void EndScrollView()
        {
            if (m_lstAddValue.Count != 0)
                m_lstAddValue.RemoveAt(0);

            // Undoes the Begin step using the last rect and the scroll saved when this scroll
            // view began.
            if (m_lstScrollPos.Count != 0)
            {
                m_v2ScrollPos = m_lstScrollPos[0];
                m_lstScrollPos.RemoveAt(0);
            }
            // Continuing the example, ending that view gives x = 10 - 10 + 0 = 0 and y = 15 - 20 +
            // 5 = 0.
            m_rtAddedValue.x -= m_rtLastAddedValue.x;
            m_rtAddedValue.x += m_v2ScrollPos.x;
            m_rtAddedValue.y -= m_rtLastAddedValue.y;
            m_rtAddedValue.y += m_v2ScrollPos.y;

            // The size reverts to the new top of the stack, and that rect becomes the one the next
            // End step subtracts; with nothing left open, size and scroll reset to zero.
            if (m_lstAddValue.Count != 0)
            {
                Rect rtTemp = m_lstAddValue[0];
                m_rtAddedValue.width = rtTemp.width;
                m_rtAddedValue.height = rtTemp.height;

                m_rtLastAddedValue = rtTemp;
            }
            else
            {
                m_rtAddedValue.width = 0;
                m_rtAddedValue.height = 0;

                m_v2ScrollPos.x = 0;
                m_v2ScrollPos.y = 0;

            }
            m_nBeginScrollCount--;
            UnityEngine.GUI.EndScrollView();
        }

        /// <summary>
        /// Reverses only the position step of BeginGroup; the scroll offset and scroll stack stay
        /// as they are, since groups never push to them.
        /// </summary>
        public static void EndGroup()
        {
            if (m_lstAddValue.Count != 0)
                m_lstAddValue.RemoveAt(0);

            m_rtAddedValue.x -= m_rtLastAddedValue.x;
            m_rtAddedValue.y -= m_rtLastAddedValue.y;
            if (m_lstAddValue.Count != 0)
            {
                Rect rtTemp = m_lstAddValue[0];
                m_rtAddedValue.width = rtTemp.width;
                m_rtAddedValue.height = rtTemp.height;

                m_rtLastAddedValue = rtTemp;
            }
            else
            {
                m_rtAddedValue.width = 0;
                m_rtAddedValue.height = 0;
            }
            UnityEngine.GUI.EndGroup();
        }



        /// <summary>
        /// Null text skips the draw entirely.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (text != null)
                UnityEngine.GUI.Label(position, text, style); 
        }

        /// <summary>
        /// Draws the sprite first, then an empty-text label in the given style on the same rect, so
        /// the style is drawn over the sprite.
        /// </summary>
        public static void Label(Rect position, VALRERENSprite image, GUIStyle style)
        {
            DrawTexture(position, image);
            UnityEngine.GUI.Label(position, string.Empty, style);
        }
        
        /// <summary>
        /// position is a copy of the caller's rect, so any change OnGUI makes through ref does not
        /// reach the caller.
        /// </summary>
        public static void DrawTexture(Rect position, VALRERENSprite pSprite)
        {
            if (pSprite != null)
            {
                pSprite.OnGUI(ref position, null);
            }
        }

        /// <summary>
        /// Returns false when no style is given; otherwise it passes on the style's own result.
        /// </summary>
        public static bool Button(Rect position, VALRERENStyle pStyle, String szText = null)
        {
            bool bval = false;
            if (pStyle != null)
            {
                bval = pStyle.OnGUI(ref position, szText);
            }

            return bval;
        }

        /// <summary>
        /// Example: a press at (100, 200) and a release at (110, 200) are 10 units apart, within
        /// 15, so IsEnableClicked stays true. A release at (120, 200) is 20 away and clears it.
        /// Other event types leave the state unchanged.
        /// </summary>
        public static void OnUpdateMousePosition()
        {
            if (Event.current != null)
            {
                if (Event.current.type.Equals(EventType.MouseDown))
                {
                    // An x of exactly 0 doubles as the no-press marker, so a press recorded at x =
                    // 0 leaves that marker in place.
                    if (m_v2MousePosition.x == 0f)
                    {
                        m_v2MousePosition = Input.mousePosition;
                        IsEnableClicked = true;

                    }
                    else if (Vector2.Distance(m_v2MousePosition, Input.mousePosition) > 15f)
                    {
                        IsEnableClicked = false;
                    }
                    else
                    {
                        IsEnableClicked = true;
                    }
                }
                else if (Event.current.type.Equals(EventType.MouseUp))
                {
                    if (m_v2MousePosition.x != 0f)
                    {
                        if (Vector2.Distance(m_v2MousePosition, Input.mousePosition) > 15f)
                        {
                            IsEnableClicked = false;
                        }
                        else
                        {
                            IsEnableClicked = true;
                        }
                    }
                    else
                    {
                        IsEnableClicked = true;
                    }

                    // Clearing x ends the press, so the next MouseDown records a new start point.
                    m_v2MousePosition.x = 0f;
                }
            }
        }
    }
