/*
 * Keeps a TextMeshPro text in the same sorting layer and order as the sprite on its parent, so the
 * text draws with that sprite. Awake copies both values once, and
 * ConfigSpriteLayerSpecificSortingOrder later sets a single order on both renderers together.
 */
using UnityEngine;
using TMPro;

namespace Futbol
{
    public class SyncTextWithSpriteLayer : MonoBehaviour
    {
        private TextMeshPro tmp;
        private Renderer tmpRenderer;
        private SpriteRenderer parentSpriteRenderer;

        void Awake()
        {
            tmp = GetComponent<TextMeshPro>();
            tmpRenderer = tmp.GetComponent<Renderer>();

            // Copiamos el sortingLayerID y el sortingOrder del sprite padre al texto
            if (transform.parent != null)
            {
                parentSpriteRenderer = transform.parent.GetComponent<SpriteRenderer>();
                if (parentSpriteRenderer != null)
                {
                    tmpRenderer.sortingLayerID = parentSpriteRenderer.sortingLayerID;
                    tmpRenderer.sortingOrder = parentSpriteRenderer.sortingOrder;
                }
            }
        }

        /// <summary>
        /// Needs Awake to have found a SpriteRenderer on the parent, because parentSpriteRenderer
        /// is only assigned there and stays null otherwise.
        /// </summary>
        public void ConfigSpriteLayerSpecificSortingOrder(int _sortingOrder)
        {
            parentSpriteRenderer.sortingOrder = _sortingOrder;
            tmpRenderer.sortingOrder = _sortingOrder;
        }
    }
}
