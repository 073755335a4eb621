using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One part of a biped model: a box mesh cut from a 64x32 skin texture, turned about its
/// rotation point. Sizes and points are in skin pixels, in the model's y-down space (ModelBiped
/// turns the whole model 180 degrees about X). The "Right" boxes mirror the texture, as the skin
/// only holds one arm and one leg.
/// </summary>
public class ModelRenderer : MonoBehaviour
{
    private const float TextureWidth = 64f;
    private const float TextureHeight = 32f;

    private Material _usedMaterial;
    private MeshRenderer _meshRenderer;

    private Vector3 _rotationPoint;
    private float _rotationAngleX;
    private float _rotationAngleY;
    private float _rotationAngleZ;

    private static List<Vector3> _vertices = new List<Vector3>();
    private static List<Vector3> _normals = new List<Vector3>();
    private static List<Vector2> _uvs = new List<Vector2>();
    private static List<int> _triangles = new List<int>();

    /// <summary>
    /// The material is shared, not copied, so a skin set on it shows on every part that uses it.
    /// </summary>
    public Material usedMaterial
    {
        get
        {
            return _usedMaterial;
        }
        set
        {
            _usedMaterial = value;
            if (_meshRenderer != null)
            {
                _meshRenderer.sharedMaterial = value;
            }
        }
    }

    public Vector3 rotationPoint
    {
        get { return _rotationPoint; }
        set { _rotationPoint = value; }
    }

    public float rotationPointX
    {
        get { return _rotationPoint.x; }
        set { _rotationPoint.x = value; }
    }

    public float rotationPointY
    {
        get { return _rotationPoint.y; }
        set { _rotationPoint.y = value; }
    }

    public float rotationPointZ
    {
        get { return _rotationPoint.z; }
        set { _rotationPoint.z = value; }
    }

    // Angles in radians.
    public float rotationAngleX
    {
        get { return _rotationAngleX; }
        set { _rotationAngleX = value; }
    }

    public float rotationAngleY
    {
        get { return _rotationAngleY; }
        set { _rotationAngleY = value; }
    }

    public float rotationAngleZ
    {
        get { return _rotationAngleZ; }
        set { _rotationAngleZ = value; }
    }

    public float rotationAngleXDeg
    {
        get { return _rotationAngleX * Mathf.Rad2Deg; }
        set { _rotationAngleX = value * Mathf.Deg2Rad; }
    }

    public float rotationAngleYDeg
    {
        get { return _rotationAngleY * Mathf.Rad2Deg; }
        set { _rotationAngleY = value * Mathf.Deg2Rad; }
    }

    public void AddBox(Vector2 texOffset, Vector3 origin, Vector3 size, Vector3 inflate)
    {
        BuildBox(gameObject, texOffset, origin, size, inflate, false);
    }

    public void AddRightBox(Vector2 texOffset, Vector3 origin, Vector3 size, Vector3 inflate)
    {
        BuildBox(gameObject, texOffset, origin, size, inflate, true);
    }

    /// <summary>
    /// The arm's mesh sits on a "box" object under a "wrap" object, where held items are hung.
    /// </summary>
    public void AddRightArmBox(Vector2 texOffset, Vector3 origin, Vector3 size, Vector3 inflate)
    {
        Transform wrap = new GameObject("wrap").transform;
        wrap.parent = transform;
        wrap.localPosition = Vector3.zero;
        wrap.localRotation = Quaternion.identity;
        wrap.localScale = Vector3.one;
        Transform box = new GameObject("box").transform;
        box.parent = wrap;
        box.localPosition = Vector3.zero;
        box.localRotation = Quaternion.identity;
        box.localScale = Vector3.one;
        BuildBox(box.gameObject, texOffset, origin, size, inflate, true);
    }

    public void AddLeftArmBox(Vector2 texOffset, Vector3 origin, Vector3 size, Vector3 inflate)
    {
        BuildBox(gameObject, texOffset, origin, size, inflate, false);
    }

    public void AddRightLegBox(Vector2 texOffset, Vector3 origin, Vector3 size, Vector3 inflate)
    {
        BuildBox(gameObject, texOffset, origin, size, inflate, true);
    }

    public void AddLeftLegBox(Vector2 texOffset, Vector3 origin, Vector3 size, Vector3 inflate)
    {
        BuildBox(gameObject, texOffset, origin, size, inflate, false);
    }

    void LateUpdate()
    {
        transform.localPosition = _rotationPoint;
        transform.localRotation = Quaternion.AngleAxis(_rotationAngleZ * Mathf.Rad2Deg, Vector3.forward)
            * Quaternion.AngleAxis(_rotationAngleY * Mathf.Rad2Deg, Vector3.up)
            * Quaternion.AngleAxis(_rotationAngleX * Mathf.Rad2Deg, Vector3.right);
    }

    private void BuildBox(GameObject target, Vector2 texOffset, Vector3 origin, Vector3 size, Vector3 inflate, bool mirror)
    {
        _vertices.Clear();
        _normals.Clear();
        _uvs.Clear();
        _triangles.Clear();

        // The faces are laid out as seen on screen, after the model's turn: x stays, y and z
        // flip. Screen +z is the front, screen +x the model's right.
        Vector3 min = origin - inflate;
        Vector3 max = origin + size + inflate;
        float x0 = min.x, x1 = max.x;
        float y0 = -max.y, y1 = -min.y;
        float z0 = -max.z, z1 = -min.z;

        float u = texOffset.x, v = texOffset.y;
        float w = size.x, h = size.y, d = size.z;
        Rect rightRect = new Rect(u, v + d, d, h);
        Rect leftRect = new Rect(u + d + w, v + d, d, h);
        if (mirror)
        {
            Rect swap = rightRect;
            rightRect = leftRect;
            leftRect = swap;
        }

        // Corners in the order bottom-left, top-left, top-right, bottom-right as seen from outside.
        AddFace(new Vector3(x1, y0, z1), new Vector3(x1, y1, z1), new Vector3(x0, y1, z1), new Vector3(x0, y0, z1),
            Vector3.forward, new Rect(u + d, v + d, w, h), mirror);
        AddFace(new Vector3(x0, y0, z0), new Vector3(x0, y1, z0), new Vector3(x1, y1, z0), new Vector3(x1, y0, z0),
            Vector3.back, new Rect(u + d + w + d, v + d, w, h), mirror);
        AddFace(new Vector3(x1, y0, z0), new Vector3(x1, y1, z0), new Vector3(x1, y1, z1), new Vector3(x1, y0, z1),
            Vector3.right, rightRect, mirror);
        AddFace(new Vector3(x0, y0, z1), new Vector3(x0, y1, z1), new Vector3(x0, y1, z0), new Vector3(x0, y0, z0),
            Vector3.left, leftRect, mirror);
        AddFace(new Vector3(x1, y1, z1), new Vector3(x1, y1, z0), new Vector3(x0, y1, z0), new Vector3(x0, y1, z1),
            Vector3.up, new Rect(u + d, v, w, d), mirror);
        AddFace(new Vector3(x1, y0, z0), new Vector3(x1, y0, z1), new Vector3(x0, y0, z1), new Vector3(x0, y0, z0),
            Vector3.down, new Rect(u + d + w, v, w, d), mirror);

        Mesh mesh = new Mesh();
        mesh.vertices = _vertices.ToArray();
        mesh.normals = _normals.ToArray();
        mesh.uv = _uvs.ToArray();
        mesh.triangles = _triangles.ToArray();

        target.AddComponent<MeshFilter>().sharedMesh = mesh;
        _meshRenderer = target.AddComponent<MeshRenderer>();
        _meshRenderer.sharedMaterial = _usedMaterial;
    }

    private void AddFace(Vector3 bottomLeft, Vector3 topLeft, Vector3 topRight, Vector3 bottomRight, Vector3 normal, Rect texRect, bool mirror)
    {
        int first = _vertices.Count;
        // Back from screen space to the model's space.
        _vertices.Add(new Vector3(bottomLeft.x, -bottomLeft.y, -bottomLeft.z));
        _vertices.Add(new Vector3(topLeft.x, -topLeft.y, -topLeft.z));
        _vertices.Add(new Vector3(topRight.x, -topRight.y, -topRight.z));
        _vertices.Add(new Vector3(bottomRight.x, -bottomRight.y, -bottomRight.z));
        for (int i = 0; i < 4; i++)
        {
            _normals.Add(new Vector3(normal.x, -normal.y, -normal.z));
        }

        // Texture rows count down from the top of the image.
        float left = texRect.xMin / TextureWidth;
        float right = texRect.xMax / TextureWidth;
        float top = 1f - texRect.yMin / TextureHeight;
        float bottom = 1f - texRect.yMax / TextureHeight;
        if (mirror)
        {
            float swap = left;
            left = right;
            right = swap;
        }
        _uvs.Add(new Vector2(left, bottom));
        _uvs.Add(new Vector2(left, top));
        _uvs.Add(new Vector2(right, top));
        _uvs.Add(new Vector2(right, bottom));

        _triangles.Add(first);
        _triangles.Add(first + 1);
        _triangles.Add(first + 2);
        _triangles.Add(first);
        _triangles.Add(first + 2);
        _triangles.Add(first + 3);
    }
}
