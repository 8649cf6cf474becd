/*
 * Decides whether a bonus inside the aiming reticle's collider can be seen. It samples a grid over
 * the overlap of the two colliders' bounding boxes and raycasts at each sample that lies inside
 * both shapes. The first sample judged visible ends the search with true, and if no sample
 * qualifies the result is false. Each call refills a list of the tested samples, which
 * DrawDebugGizmos paints green or red, so the gizmos show only the latest call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Futbol
{
    public class BonusVisibilityChecker
    {
        private LayerMask obstructionMask;

        private struct VisibilityPoint
        {
            public Vector2 point;
            public bool visible;
        }

        /// <summary>
        /// Holds only the samples that reached the raycast step, and is cleared at the start of
        /// every IsBonusVisible call.
        /// </summary>
        private List<VisibilityPoint> debugPoints = new List<VisibilityPoint>();

        public BonusVisibilityChecker(LayerMask mask)
        {
            obstructionMask = mask;

            obstructionMask = LayerMask.GetMask("Obstruction");
        }

        public bool IsBonusVisible(Collider2D mirillaCol, Collider2D bonusCol)
        {
            debugPoints.Clear();

            Bounds overlapBounds = GetBoundsIntersection(mirillaCol.bounds, bonusCol.bounds);
            // When the two boxes do not overlap, GetBoundsIntersection returns an all-zero Bounds,
            // so no sampling happens.
            if (overlapBounds.size == Vector3.zero) return false;

            // Both loops run from 0 to numPoints inclusive, which gives 41 × 41 = 1681 samples on
            // the edges and inside; for example, an overlap 2 units wide gives stepX = 0.05.
            int numPoints = 40;
            float stepX = overlapBounds.size.x / numPoints;
            float stepY = overlapBounds.size.y / numPoints;

            Vector2 min = overlapBounds.min;

            for (int i = 0; i <= numPoints; i++)
            {
                for (int j = 0; j <= numPoints; j++)
                {
                    Vector2 point = min + new Vector2(i * stepX, j * stepY);

                    // The overlap is a box, so some samples can fall outside one of the real
                    // shapes; those are skipped without a raycast.
                    if (!mirillaCol.OverlapPoint(point)) continue;
                    if (!bonusCol.OverlapPoint(point)) continue;

                    // The ray starts 0.1 above the sample and points straight down, so it covers
                    // only the 0.1 segment that ends at the sample.
                    Vector2 rayStart = point + Vector2.up * 0.1f;
                    Vector2 rayDir = (point - rayStart).normalized;
                    float rayLength = Vector2.Distance(rayStart, point);

                    RaycastHit2D[] hits = Physics2D.RaycastAll(rayStart, rayDir, rayLength, obstructionMask);

                    if (hits.Length == 0)
                    {
                        debugPoints.Add(new VisibilityPoint { point = point, visible = true });
                        return true;
                    }

                    // Hits are sorted nearest first, so hits[0] is the first collider met coming
                    // down from above.
                    System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));

                    bool firstIsBonus = hits[0].collider == bonusCol;
                    debugPoints.Add(new VisibilityPoint { point = point, visible = firstIsBonus });

                    if (firstIsBonus)
                        return true;

                    // Colliders that carry a Bonus are skipped, and a negative-points one stops
                    // the scan for this sample, so the loop moves on to the next grid point.
                    foreach (var hit in hits)
                    {
                        Bonus hitBonus = hit.collider.GetComponent<Bonus>();
                        if (hitBonus != null)
                        {
                            if (hitBonus.isNegativePoints)
                                break;
                            continue;
                        }

                        if (hit.collider == bonusCol)
                            return true;
                    }
                }
            }

            return false;
        }

        private Bounds GetBoundsIntersection(Bounds a, Bounds b)
        {
            float minX = Mathf.Max(a.min.x, b.min.x);
            float maxX = Mathf.Min(a.max.x, b.max.x);
            float minY = Mathf.Max(a.min.y, b.min.y);
            float maxY = Mathf.Min(a.max.y, b.max.y);

            // Boxes whose edges only touch give zero width or height but still pass this check, so
            // every sample then falls on a single line.
            if (maxX < minX || maxY < minY)
                return new Bounds(Vector3.zero, Vector3.zero);

            Vector3 center = new Vector3((minX + maxX) / 2f, (minY + maxY) / 2f, 0f);
            Vector3 size = new Vector3(maxX - minX, maxY - minY, 0f);
            return new Bounds(center, size);
        }

        /// <summary>
        /// Draws the samples from the last IsBonusVisible call, green where the sample counted as
        /// visible and red otherwise.
        /// </summary>
        public void DrawDebugGizmos()
        {
            if (debugPoints == null) return;

            foreach (var p in debugPoints)
            {
                Gizmos.color = p.visible ? Color.green : Color.red;
                Gizmos.DrawSphere(p.point, 0.01f);
            }
        }
    }
}
