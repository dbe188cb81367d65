/*
 * Tests ProjectUV. Project replaces a mesh's UVs with each vertex's viewport position from the
 * main camera, times tile, and can stretch them for a texture's aspect. A restoreUVs backup lets
 * the UI's Reset button put the old UVs back. A static object is refused, with an error and no
 * backup component. Each test builds a scene with an orthographic MainCamera at z -10 and a
 * four-vertex quad, then steps two frames so the scripts start before anything is asserted.
 */
using UnityEngine;
using Xunit;
using UV = ProjectUV.ProjectUV;

/// <summary>Projecting a mesh's UVs from a camera, and putting the old ones back.</summary>
public class ProjectUVTests
{
    /// <summary>
    /// Each quad gets its own clone of these UVs, so this array stays unchanged as the reference
    /// that the reset test compares against.
    /// </summary>
    static Vector2[] OriginalUVs = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };

    static GameObject Quad(Vector3 position)
    {
        var quad = new GameObject("Quad");
        quad.transform.position = position;
        // A 2 by 2 square centred on the object, with vertices ordered bottom-left, bottom-right,
        // top-left, top-right, the same order as OriginalUVs.
        var mesh = new Mesh { name = "Quad", vertices = new[] { new Vector3(-1, -1, 0), new Vector3(1, -1, 0), new Vector3(-1, 1, 0), new Vector3(1, 1, 0) }, uv = (Vector2[])OriginalUVs.Clone() };
        quad.AddComponent<MeshFilter>().sharedMesh = mesh;
        quad.AddComponent<MeshRenderer>();
        return quad;
    }

    static UV Scene(bool withUI = false)
    {
        TestGame.StartTitle();
        UV projector = null;
        TestGame.Level("ProjectUVDemo", () =>
        {
            var cam = new GameObject("ProjectionCamera") { tag = "MainCamera" };
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>().orthographic = true;
            // The quad at (2, 1) puts vertex 0 at world (1, 0), which the projection tests use as
            // their corner.
            projector = Quad(new Vector3(2, 1, 0)).AddComponent<UV>();
            if (withUI) new GameObject("UI").AddComponent<ProjectUI>();
        });
        EngineHost.Step(2);
        return projector;
    }

    /// <summary>
    /// Reads MeshFilter.mesh, the renderer's own mesh instance, which is where the projected UVs
    /// are read from.
    /// </summary>
    static Vector2[] UVs(UV p) => p.GetComponent<MeshFilter>().mesh.uv;

    [Fact]
    public void ProjectingWritesEachVertexsViewportPositionTimesTile()
    {
        var projector = Scene();
        projector.tile = 2;
        projector.Project();
        // Orthographic size 5 at 16:9: the view is 17.78 x 10 units around the camera.
        Vector2 corner = UVs(projector)[0];
        // Vertex 0 is at world x 1 with the camera at x 0, in a view 17.78 wide. Viewport x is 0.5
        // + 1/17.78 = 0.5563, and tile 2 gives 1.1125. World y 0 is viewport 0.5, which gives 1.
        Assert.Equal(2 * (0.5f + 1 / (10f * 16 / 9)), corner.x, 3);
        Assert.Equal(2 * 0.5f, corner.y, 3);
        TestGame.NoErrors();
    }

    [Fact]
    public void PreservingTheTexturesAspectLetterboxesTheProjection()
    {
        var projector = Scene();
        projector.texture = new Texture2D(1080, 1080);
        projector.preserve_aspect_ratio = true;
        projector.Project();
        // A square texture on a 16:9 screen fills the height: x is stretched by 1920/1080 about the centre.
        Vector2 corner = UVs(projector)[0];
        // Worked through: 0.5 + 0.05625 × 1.7778 = 0.6, so the corner moves twice as far from the
        // centre as in the plain projection.
        Assert.Equal(0.5f + 1 / (10f * 16 / 9) * 1920f / 1080f, corner.x, 3);
    }

    [Fact]
    public void TheUIProjectsAndResetRestoresTheBackedUpUVs()
    {
        var projector = Scene(withUI: true);
        // Backs up the quad's UVs before the UI projects, so Reset has something to restore.
        projector.GetComponent<ProjectUV.restoreUVs>().Backup();
        // Buttons are clicked by their label text.
        EngineHost.Click("Project UVs");
        EngineHost.Step(1);
        Assert.NotEqual(OriginalUVs, UVs(projector));
        EngineHost.Click("Reset");
        EngineHost.Step(1);
        Assert.Equal(OriginalUVs, UVs(projector));
        // Reset backs the restored UVs up again, so a second projection can be undone too.
        Assert.NotNull(projector.GetComponent<ProjectUV.ProjectUV_backupDatas>());
    }

    [Fact]
    public void AStaticObjectIsRefused()
    {
        TestGame.StartTitle();
        UV projector = null;
        TestGame.Level("ProjectUVDemo", () =>
        {
            var quad = Quad(Vector3.zero);
            // Marked static before ProjectUV is added, so the check made when it starts sees the
            // flag.
            quad.isStatic = true;
            projector = quad.AddComponent<UV>();
        });
        EngineHost.Step(2);
        Assert.StartsWith("Static object", projector.error);
        // A refused object gets no restoreUVs backup component.
        Assert.Null(projector.GetComponent<ProjectUV.restoreUVs>());
    }

    [Fact]
    public void TheBillboardFacesTheViewPlane()
    {
        TestGame.StartTitle();
        Bilboard board = null;
        Camera cam = null;
        TestGame.Level("ProjectUVDemo", () =>
        {
            cam = new GameObject("Cam").AddComponent<Camera>();
            // A rotated camera with no position change. After two frames the board's rotation must
            // match the camera's to within 0.1 degree.
            cam.transform.rotation = Quaternion.Euler(20, 30, 0);
            board = new GameObject("Board").AddComponent<Bilboard>();
            board.m_Camera = cam;
        });
        EngineHost.Step(2);
        Assert.True(Quaternion.Angle(board.transform.rotation, cam.transform.rotation) < 0.1f);
    }
}
