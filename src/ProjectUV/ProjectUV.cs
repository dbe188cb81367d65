/*
 * Projects each mesh vertex's world position through a camera into viewport space and writes the
 * result as that mesh's UVs, so a texture looks mapped from the camera's view; it can also draw
 * the texture as a translucent screen overlay. ProjectUV projects on demand or every frame while
 * playing, and on Start adds a restoreUVs helper that snapshots each child MeshFilter's UVs, and
 * optionally its original mesh, into ProjectUV_backupDatas components. Restore writes those
 * snapshots back and destroys them. When ProjectUV is removed in the editor, restoreUVs restores
 * and removes itself, and each snapshot restores itself once no ProjectUV remains under its root.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Linq;

namespace ProjectUV {

[ExecuteInEditMode, System.SerializableAttribute()]
[AddComponentMenu("Project UV/Project UV from Camera")]
public class ProjectUV : MonoBehaviour {
    public static string version = "1.0";

    [SerializeField]private bool _realtime;
    /// <summary>
    /// Update projects only in play mode, so in edit mode switching realtime on projects once here
    /// instead.
    /// </summary>
    public bool realtime {get{ return _realtime;} set { _realtime= value;if(!Application.isPlaying && _realtime){ Project();} } }

    public float tile = 1f;
    public bool watermark;
    [SerializeField]private Texture2D _texture;
    /// <summary>
    /// Width divided by height of the texture, kept in step only by the texture setter; for example
    /// 512x256 gives 2, and no texture gives 0.
    /// </summary>
    [SerializeField]private float ratio_watermark;
    public float alpha_watermark = .5f;
    public bool instantiateMeshes = false;
    public Texture2D texture {get{ return _texture;} set { _texture = value;if(_texture != null){ratio_watermark = _texture.width*1f/(_texture.height*1f);}else{ratio_watermark = 0;}} }
    public bool backup = true;

    public Camera camera_projection;
		
    public bool preserve_aspect_ratio;

    private string _error = "";
    public string error{get{return _error;}}

    GameObject obj;
    Camera cam;

    /// <summary>
    /// The missing-camera message is only stored; if the static check also fails it overwrites that
    /// message, and only the static one is logged.
    /// </summary>
    void Awake(){
        if(Application.isEditor) {
            if (!Camera.main){
                _error = "The component needs at least a camera to operate.";
            }
            if(checkStatic()){
                Debug.LogError(_error);
            }
        }  		
	}

    /// <summary>
    /// obj is set before any check, so Project still works after an early return, but then no
    /// restoreUVs helper is added and no texture is picked up.
    /// </summary>
    void Start () {
        obj = gameObject;
        if (GetComponent<Camera>()){
            _error = "Project UV cannot be assigned to Camera";
            return;
        }
        if (GetComponent<Light>()){
            _error = "Project UV cannot be assigned to Light";
            return;
        }
        
        if(checkStatic()){
            return;
        }

        // The helper's Start takes the UV snapshot, so it has to exist before the first projection
        // overwrites the UVs.
        if(gameObject.GetComponent<restoreUVs>()==null){
            gameObject.AddComponent<restoreUVs>();
        }
        if (GetComponent<Renderer>()) {
		
            if (Application.isEditor) {

                // A material texture is adopted only when none is assigned; a non-Texture2D main
                // texture casts to null.
                if (GetComponent<Renderer>().sharedMaterial.mainTexture && !texture) {
                    texture = GetComponent<Renderer>().sharedMaterial.mainTexture as Texture2D;
                }
            } else {
                if (GetComponent<Renderer>().material.mainTexture && !texture) {
                    texture = GetComponent<Renderer>().material.mainTexture as Texture2D;
                }
            }
        }
    }

    void Update(){
        if(obj!=null && realtime && Application.isPlaying){
            Project();
        }
    }
	
    /// <summary>
    /// Start is re-run, so a missing restoreUVs helper is also re-added.
    /// </summary>
    public void RecheckErrors(){
        _error = "";
        Start();
    }

    /// <summary>
    /// Uses camera_projection or falls back to Camera.main; a MeshFilter on this object wins,
    /// otherwise every MeshFilter in the children is projected.
    /// </summary>
    public void Project(){
				
        if (obj) {
            cam = camera_projection == null ? Camera.main : camera_projection;
			
            MeshFilter mfilter = obj.GetComponent("MeshFilter") as MeshFilter;

            if(mfilter == null){
                foreach(MeshFilter mff in gameObject.GetComponentsInChildren<MeshFilter>()){
                    ProjectMesh(mff);
                }
            }else{
                ProjectMesh(mfilter);
            }				
        }		
    }

    /// <summary>
    /// Restore followed by Backup rebuilds the snapshot under the current instantiateMeshes
    /// setting; RestoreUVs clears realtime, so the reprojection runs only when backup is off.
    /// </summary>
    public void instantiateMeshesAction(){
        if(backup){
            RestoreUVs();
        }
        if(realtime){
            Project();
        }
    }

    /// <summary>
    /// The backing field is cleared directly to skip the setter's edit-mode projection, so Update
    /// cannot overwrite the restored UVs; Backup then snapshots the restored state.
    /// </summary>
    public void RestoreUVs(){
        if(!backup){
            Debug.LogError("ProjectUV backup datas have been deleted. You cannot use RestoreUVs method anymore...");
            return;
        }
        restoreUVs restore = GetComponent<restoreUVs>();
        if(restore==null){
            return;
        }
        if(realtime){
            _realtime = false;
        }
        restore.Restore();
        restore.Backup();
    }

    /// <summary>
    /// Once the helper and all snapshots are gone, RestoreUVs refuses to run because backup is
    /// false.
    /// </summary>
    public void disableBackup(){
        backup=false;

        restoreUVs restore = gameObject.GetComponent<restoreUVs>();
        if(restore!=null){
            DestroyImmediate(restore);
        }

        ProjectUV_backupDatas[] backups = gameObject.GetComponentsInChildren<ProjectUV_backupDatas>();
        if(backups != null){
            foreach(ProjectUV_backupDatas bck in backups){
                DestroyImmediate(bck);
            }
        }
    }

    /// <summary>
    /// In the editor this writes to sharedMesh, which is the shared asset unless instantiateMeshes
    /// gave the filter its own clone; in a player, mesh returns a per-filter instance.
    /// </summary>
    void ProjectMesh(MeshFilter mfilter){
        Mesh mesh = null;
		
        if(Application.isEditor){
            mesh = mfilter.sharedMesh;
        } else{
            mesh = mfilter.mesh;
        }

        Vector3[] wsVertices = mesh.vertices;
        Vector2[] uventries = new Vector2[wsVertices.Length];
        Vector2 view_ = GetMainGameViewSize();
        float ratio_screen = view_.x*1F/(view_.y*1F);
			
        for (int i = 0; i < uventries.Length; i++) {
            Vector3 pos;
            float w_ = 0, h_ = 0;
            // Fits the texture's aspect inside the view and remaps that band to 0..1. For a 1:1
            // texture on 1920x1080, w_=h_=1080 and offset.x=(1920-1080)*0.5/1920=0.21875, so
            // viewport x 0.5 becomes (0.5-0.21875)*1920/1080=0.5 and the centre stays centred.
            if(preserve_aspect_ratio && texture != null){
					
                if (ratio_watermark < ratio_screen) {
                    w_ = ratio_watermark * view_.y;
                    h_ = view_.y;
                }else if (ratio_watermark > ratio_screen) {
                    w_ = view_.x;
                    h_ = view_.x / ratio_watermark;
                }else{
                    w_ = view_.x;
                    h_ = view_.y;
                }
					
                pos = cam.WorldToViewportPoint(mfilter.gameObject.transform.TransformPoint(wsVertices[i]));
					
                Vector2 offset_ = new Vector2((view_.x-w_)*.5f/view_.x, (view_.y-h_)*.5f/view_.y);

                pos = new Vector3(pos.x - offset_.x, pos.y - offset_.y, pos.z); 
					
                pos = Vector3.Scale(pos,new Vector3(view_.x/w_,view_.y/h_,1));
            }else{
                pos = cam.WorldToViewportPoint(mfilter.gameObject.transform.TransformPoint(wsVertices[i]));
            }
				
            // z is scaled too but dropped; a tile of 2 makes the UVs span 0..2, so the texture
            // repeats twice across the view.
            pos *= tile;
            uventries[i] = new Vector2(pos.x, pos.y);
        }
        mesh.uv = uventries;
    }

    /// <summary>
    /// Uses Screen size rather than the game-view size, and draws the overlay in the same centred
    /// letterbox rectangle that ProjectMesh maps to.
    /// </summary>
    void OnGUI(){
        if(!texture || !watermark){
            return;
        }
        float w_ = 0, h_ = 0, real_w = 0, real_h = 0;
        
        Vector2 view_ = new Vector2(Screen.width, Screen.height);
        float ratio_screen = view_.x/view_.y;
        if(preserve_aspect_ratio){
            if (ratio_watermark < ratio_screen) {
                w_ = tile / ratio_watermark;
                h_ = tile;
                real_w = ratio_watermark * view_.y;
                real_h = view_.y;
            }else if (ratio_watermark > ratio_screen) {
                w_ = tile;
                h_ = tile / ratio_watermark;
                real_w = view_.x;
                real_h = view_.x / ratio_watermark;
            }else{
                w_ = tile;
                h_ = tile;
                real_w = view_.x;
                real_h = view_.y;
            }
        }

        // The previous GUI colour is restored afterwards so other GUI drawing is not tinted with
        // alpha_watermark.
        Color c_ = GUI.color;
        GUI.color = new Color(1,1,1,alpha_watermark);
        // Texture coordinates above 1 need Repeat to tile instead of clamping; this sets the
        // texture's own wrap mode.
        texture.wrapMode = TextureWrapMode.Repeat;
        if(preserve_aspect_ratio){
            GUI.DrawTextureWithTexCoords(new Rect((view_.x-real_w)*.5f, (view_.y-real_h)*.5f, real_w, real_h), texture, new Rect(0,0,w_,h_));
        }else{
            GUI.DrawTextureWithTexCoords(new Rect(0,0,view_.x, view_.y), texture, new Rect(0,0,tile,tile));
        }
        GUI.color = c_;
    }

    /// <summary>
    /// In the editor it calls the non-public static GameView.GetSizeOfMainGameView through
    /// reflection; in a player it uses the screen size.
    /// </summary>
    private static Vector2 GetMainGameViewSize(){
        if(Application.isEditor){
            Type T = Type.GetType("UnityEditor.GameView,UnityEditor");
            MethodInfo GetSizeOfMainGameView = T.GetMethod("GetSizeOfMainGameView", BindingFlags.NonPublic | BindingFlags.Static);
            System.Object result = GetSizeOfMainGameView.Invoke(null, null);
            Vector2 ret = new Vector2(((Vector2)result).x*1F,((Vector2)result).y*1F);
            return ret;
        }else{
            return new Vector2(Screen.width,Screen.height);
        }
    }

    /// <summary>
    /// Stops at the first static object anywhere in the hierarchy, storing the message and
    /// returning true.
    /// </summary>
    bool checkStatic(){
        Transform[] transfs = GetComponentsInChildren<Transform>();
        foreach(Transform trans in transfs){
            if(trans.gameObject.isStatic){
                _error = "Static object's UV cannot be edited. Please uncheck \"Static\" property of all objects and sub-objects to be able to use this component.";
                return true;
            }
        }
        return false;
    }
}

[ExecuteInEditMode, System.SerializableAttribute()]
public class ProjectUV_backupDatas : MonoBehaviour{
    public Vector2[] uvs;
    public Mesh mesh;

    void Start () {
        hideFlags = HideFlags.HideInInspector;
    }

    /// <summary>
    /// With no ProjectUV under the root, it puts back the original mesh, if one was kept, and the
    /// saved UVs, then removes itself.
    /// </summary>
    void Update () {

        if(!Application.isEditor){
            return;
        }

        ProjectUV projectuv = transform.root.GetComponentInChildren<ProjectUV>();
        if(!projectuv){
            MeshFilter mf = GetComponent<MeshFilter>();
            if(mf!=null){
                if(mesh){
                    if(Application.isEditor){
                        mf.sharedMesh = mesh;
                    }else{
                        mf.mesh = mesh;
                    }
                }

                if(uvs!=null){
                    if(Application.isEditor){
                        mf.sharedMesh.uv = uvs;
                    }else{
                        mf.mesh.uv = uvs;
                    }
                }
            }
            DestroyImmediate(this);
        }
    }
}

[ExecuteInEditMode, System.SerializableAttribute()]
public class restoreUVs : MonoBehaviour{
    /// <summary>
    /// The snapshotted filters are serialized, so Restore still works after a reload; Restore
    /// clears the array.
    /// </summary>
    [SerializeField]private MeshFilter[] mf;

    /// <summary>
    /// Backup runs only if no snapshot exists, so snapshots kept from an earlier session are not
    /// replaced by already projected UVs.
    /// </summary>
    void Start () {
        hideFlags = HideFlags.HideInInspector;
        if(Application.isEditor){
            if(gameObject.GetComponentsInChildren<ProjectUV_backupDatas>().Length == 0){
                Backup();
            }
        }
    }

    /// <summary>
    /// Removing ProjectUV in the editor restores the UVs and removes this helper too.
    /// </summary>
    void Update () {
        if(Application.isEditor){
            if(gameObject.GetComponent<ProjectUV>()==null){
                Restore();
                DestroyImmediate(this);
            }
        }
    }

    /// <summary>
    /// Does nothing while any snapshot exists below. It reads instantiateMeshes from a ProjectUV on
    /// this same object; with it set, the original mesh is kept and the filter gets a clone, so
    /// projection edits only the clone.
    /// </summary>
    public void Backup(){
        if(gameObject.GetComponentsInChildren<ProjectUV_backupDatas>().Length == 0){
            mf = gameObject.GetComponentsInChildren<MeshFilter>();
            if(mf == null){return;}

            foreach(MeshFilter mfilter in mf){
                ProjectUV_backupDatas datas = mfilter.gameObject.GetComponent<ProjectUV_backupDatas>();
                if(datas == null){
                    datas = mfilter.gameObject.AddComponent<ProjectUV_backupDatas>() as ProjectUV_backupDatas;
                }
                if(GetComponent<ProjectUV>().instantiateMeshes){
                    datas.mesh = mfilter.sharedMesh;
                    mfilter.sharedMesh = Instantiate(mfilter.sharedMesh) as Mesh;
                }
                datas.uvs = mfilter.sharedMesh.uv;
            }
        }
    }

    /// <summary>
    /// UVs are written first and the original mesh is reattached after, so the kept asset is never
    /// changed. A filter without a snapshot stops the loop, which leaves any later filters
    /// unrestored.
    /// </summary>
    public void Restore(){
        if(mf == null || gameObject.GetComponentsInChildren<ProjectUV_backupDatas>() == null){
            return;
        }
        foreach(MeshFilter mfilter in mf){
            ProjectUV_backupDatas datas = mfilter.gameObject.GetComponent<ProjectUV_backupDatas>();

            if(datas==null){
                break;
            }

            if(Application.isEditor){
                mfilter.sharedMesh.uv = datas.uvs;
            } else{
                mfilter.mesh.uv = datas.uvs;
            }

            if(datas.mesh!=null){
                mfilter.sharedMesh = datas.mesh;
            }
            DestroyImmediate(datas);
        }
        mf=null;
    }
}
}
