/*
 * Decides whether a bonus collider counts as seen through the aim collider. It samples eight
 * points of the bonus bounds and requires at least half of them to lie inside the aim bounds. Only
 * axis-aligned bounds are compared, not the real collider shapes. IsBonusVisible stores the two
 * colliders it receives so that DrawDebugGizmos can redraw the same samples later. This is a plain
 * class, so its owner must call DrawDebugGizmos from its own gizmo drawing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Futbol
{
    public class BonusVisibilityChecker
    {
        /// <summary>
        /// One sampled point, with whether it lies inside the aim bounds.
        /// </summary>
        private struct VisibilityPoint
        {
            public Vector2 point;
            public bool visible;
        }

        /// <summary>
        /// The last pair passed to IsBonusVisible. Both are null until the first call, and
        /// DrawDebugGizmos checks for that.
        /// </summary>
        private Collider2D mirillaCol;
        private Collider2D bonusCol;

        public bool IsBonusVisible(Collider2D mirillaCol, Collider2D bonusCol)
        {
            this.mirillaCol = mirillaCol;
            this.bonusCol = bonusCol;

            List<VisibilityPoint> visibilityPoints = new List<VisibilityPoint>();

            // Adding the four corners of bonusCol
            visibilityPoints.Add(new VisibilityPoint { point = bonusCol.bounds.min, visible = mirillaCol.bounds.Contains(bonusCol.bounds.min) });
            visibilityPoints.Add(new VisibilityPoint { point = bonusCol.bounds.max, visible = mirillaCol.bounds.Contains(bonusCol.bounds.max) });
            visibilityPoints.Add(new VisibilityPoint { point = new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y), visible = mirillaCol.bounds.Contains(new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) });
            visibilityPoints.Add(new VisibilityPoint { point = new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y), visible = mirillaCol.bounds.Contains(new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) });

            // Adding the four edges of bonusCol
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2) });
            // Each of these four points averages two corners to get an edge midpoint. The line
            // above, min with (min.x, max.y), gives the left-edge midpoint (min.x, centre y). This
            // line gives the bottom midpoint and the next two give the top and right.
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2) });
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2) });
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2) });

            int visibleCount = 0;

            foreach (VisibilityPoint vp in visibilityPoints)
            {
                if (vp.visible)
                {
                    visibleCount++;
                }
            }

            // Eight samples give CeilToInt(4) = 4 required. Three corners plus one midpoint inside
            // returns true; three points alone returns false.
            int requiredVisiblePoints = Mathf.CeilToInt(visibilityPoints.Count * 0.5f); // 50% of the points should be visible

            return visibleCount >= requiredVisiblePoints;
        }

        public void DrawDebugGizmos()
        {
            // Drawing is skipped outside play mode and until IsBonusVisible has stored both
            // colliders.
            if (!Application.isPlaying)
                return;

            if (mirillaCol == null || bonusCol == null)
                return;

            // The samples are recomputed from the colliders' current bounds. If either collider
            // has moved since the last check, the colours can differ from that check's result.
            List<VisibilityPoint> visibilityPoints = new List<VisibilityPoint>();

            // Adding the four corners of bonusCol
            visibilityPoints.Add(new VisibilityPoint { point = bonusCol.bounds.min, visible = mirillaCol.bounds.Contains(bonusCol.bounds.min) });
            visibilityPoints.Add(new VisibilityPoint { point = bonusCol.bounds.max, visible = mirillaCol.bounds.Contains(bonusCol.bounds.max) });
            visibilityPoints.Add(new VisibilityPoint { point = new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y), visible = mirillaCol.bounds.Contains(new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) });
            visibilityPoints.Add(new VisibilityPoint { point = new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y), visible = mirillaCol.bounds.Contains(new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) });

            // Adding the four edges of bonusCol
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2) });
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.min + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2) });
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.min.x, bonusCol.bounds.max.y)) / 2) });
            visibilityPoints.Add(new VisibilityPoint { point = ((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2, visible = mirillaCol.bounds.Contains(((Vector2)bonusCol.bounds.max + new Vector2(bonusCol.bounds.max.x, bonusCol.bounds.min.y)) / 2) });

            foreach (VisibilityPoint vp in visibilityPoints)
            {
                // Green marks a sample inside the aim bounds and red one outside. Each sample is
                // drawn as a sphere of radius 0.1 world units.
                Gizmos.color = vp.visible ? Color.green : Color.red;
                Gizmos.DrawSphere(vp.point, 0.1f);
            }
        }
    }
}
