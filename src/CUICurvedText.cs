/*
 * Bends the mesh that Text generates around a circle. After the base class builds the vertices,
 * each vertex's x becomes an angle on a circle of the set radius, and its y becomes a distance
 * outward along that angle. The mesh is then rebuilt from the moved vertices. Update copies the
 * size property into the RectTransform's sizeDelta on each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CUICurvedText : Text
{
    private float _radius;
    private float _circumference;
    private int _textDepth;
    private Color _depthColor;
    private Vector2 _depthMultiplier;
    private Vector2 _size;
    private Vector3 _textShift;
    protected CUICurvedText()
    {
        _radius = 100.0f;
    }

    public float radius
    {
        get { return _radius; }
        set { _radius = value; }
    }

    public float wrapAngle
    {
        get { return 360.0f; }
    }

    private float circumference
    {
        get 
        {
            _circumference = 2 * Mathf.PI * _radius;
            return _circumference; 
        }
    }
    
    public Vector3 textShift
    {
        get { return _textShift; }
        set { _textShift = value; }
    }

    public Vector2 size
    {
        get { return _size; }
        set { _size = value; }
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        // A radius under 1 in magnitude is written back to the field as 100000. A circle that
        // large leaves the text almost straight.
        if (Mathf.Abs(_radius) < 1.0f)
            _radius = 100000.0f;

        List<UIVertex> normalCache = new List<UIVertex>();
        List<UIVertex> debugCache = new List<UIVertex>();
        debugCache.Capacity = normalCache.Count;
        vh.GetUIVertexStream(normalCache);

        // The getter recomputes the circumference from _radius after the clamp above. textShift.y
        // therefore changes the curve radius but not the angle spacing.
        float circ = circumference;

        // The y shift is added to the radius used for this mesh rebuild only.
        float curveRadius = _radius + _textShift.y;

        for (int j = 0; j < normalCache.Count; j++)
        {
            UIVertex v = normalCache[j];

            float xPos = 0.0f;
            if (circ != 0.0f)
                xPos = v.position.x / circ;
            // With radius 100, circ is about 628.3. A vertex at x = 157 gives xPos 0.25 and a
            // rotation of -90 degrees about z, which turns Vector3.up into (1,0,0).
            var r = Quaternion.Euler(0, 0, -xPos * 360);
            Vector3 pos = r * Vector3.up;
            v.position = pos * (curveRadius) + pos * v.position.y;

            // Subtracting curveRadius downward moves a vertex at (0,0) back to the origin, so the
            // arc is centred on the text's starting point.
            v.position += Vector3.down * (curveRadius);
            v.position.x += _textShift.x;

            debugCache.Add(v);
        }

        vh.Clear();
        vh.AddUIVertexTriangleStream(debugCache); 

    }


    private void Update()
    {
        base.rectTransform.sizeDelta = new Vector2(_size.x, _size.y);
    }

}
