// Stand-in for the SECTR sector/portal streaming library: sectors are boxes, portals join two sectors, and
// SECTR_Graph finds the shortest portal path between the sectors holding two points. Streaming loads
// nothing; the demo UI and the first-person controller are plain bases for the demo scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class SECTR_ToolTip : Attribute { public SECTR_ToolTip(string tip) { } }

public class SECTR_Member : MonoBehaviour
{
    public bool OverrideBounds;
    public Bounds BoundsOverride;
    public float ExtraBounds;
    public Bounds TotalBounds
    {
        get
        {
            if (OverrideBounds) return BoundsOverride;
            var boxes = GetComponentsInChildren<Renderer>().Select(r => r.bounds).Concat(GetComponentsInChildren<Collider>().Select(c => c.bounds)).ToList();
            var b = boxes.Count > 0 ? boxes[0] : new Bounds(transform.position, Vector3.zero);
            foreach (var x in boxes) b.Encapsulate(x);
            b.extents += Vector3.one * ExtraBounds;
            return b;
        }
    }
}

public class SECTR_Sector : SECTR_Member
{
    public static readonly List<SECTR_Sector> All = new List<SECTR_Sector>();
    public bool Frozen;
    protected virtual void OnEnable() { if (!All.Contains(this)) All.Add(this); }
    protected virtual void OnDisable() => All.Remove(this);
}

public class SECTR_Portal : MonoBehaviour
{
    [Flags] public enum PortalFlags { Closed = 1, Locked = 2, PassThrough = 4 }
    public static readonly List<SECTR_Portal> All = new List<SECTR_Portal>();
    public SECTR_Sector FrontSector, BackSector;
    public PortalFlags Flags;
    void OnEnable() { if (!All.Contains(this)) All.Add(this); }
    void OnDisable() => All.Remove(this);
}

public static class SECTR_Graph
{
    /// <summary>A step of a path: a sector, and the portal that leaves it for the next step (none on the last).</summary>
    public class Node { public SECTR_Sector Sector; public SECTR_Portal Portal; }

    /// <summary>Fewest-portal path from the sector holding start to the one holding goal, skipping portals with any of stopFlags.</summary>
    public static void FindShortestPath(ref List<Node> path, Vector3 start, Vector3 goal, SECTR_Portal.PortalFlags stopFlags)
    {
        path.Clear();
        SECTR_Sector from = SectorAt(start), to = SectorAt(goal);
        if (from == null || to == null) return;
        var cameFrom = new Dictionary<SECTR_Sector, (SECTR_Sector, SECTR_Portal)>();
        var queue = new Queue<SECTR_Sector>();
        queue.Enqueue(from); cameFrom[from] = (null, null);
        while (queue.Count > 0 && !cameFrom.ContainsKey(to))
        {
            var s = queue.Dequeue();
            foreach (var p in SECTR_Portal.All.Where(p => (p.Flags & stopFlags) == 0))
            {
                var next = p.FrontSector == s ? p.BackSector : p.BackSector == s ? p.FrontSector : null;
                if (next == null || cameFrom.ContainsKey(next)) continue;
                cameFrom[next] = (s, p); queue.Enqueue(next);
            }
        }
        if (!cameFrom.ContainsKey(to)) return;
        SECTR_Portal leaving = null;
        for (var s = to; s != null; s = cameFrom[s].Item1)
        {
            path.Insert(0, new Node { Sector = s, Portal = leaving });
            leaving = cameFrom[s].Item2;
        }
    }

    static SECTR_Sector SectorAt(Vector3 p) => SECTR_Sector.All.FirstOrDefault(s => s.TotalBounds.Contains(p));
}

public class SECTR_StartLoader : MonoBehaviour { public bool Paused; }
public class SECTR_NeighborLoader : MonoBehaviour { public int MaxDepth = 1; }

public class SECTR_FPController : MonoBehaviour
{
    /// <summary>The on-screen joystick of a touch screen; this player has none, so it reads zero.</summary>
    protected Vector2 GetScreenJoystick(bool left) => Vector2.zero;
    protected virtual void Update() { }
}

public class SECTR_DemoUI : MonoBehaviour
{
    [Multiline] public string DemoMessage;
    /// <summary>The intro screen is passed by any key press.</summary>
    protected bool passedIntro;
    protected virtual void OnEnable() { passedIntro = false; }
    protected virtual void OnGUI() { if (!passedIntro && Input.anyKeyDown) passedIntro = true; }
}
