using UnityEngine;

public class SpriteScroller : MonoBehaviour
{
    public float scrollSpeed = .5f;
    public float offset = 4f;
    private Renderer spriteRenderer;
    // Use this for initialization
    private void Start()
    {
        spriteRenderer = gameObject.GetComponent<Renderer>();
    }

    // Update is called once per frame
    private void Update()
    {
        // Dividing by 10 means a scrollSpeed of 0.5 moves the offset by 0.05 per second.
        offset += (Time.deltaTime * scrollSpeed) / 10;
        spriteRenderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
