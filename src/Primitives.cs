/*
 * Builds a torus mesh when the object starts and assigns it to the required MeshFilter. It
 * computes segments rings of tubes vertices each around the main circle, then joins each ring to
 * the next with two triangles per quad. The flat vertex and index lists are copied into arrays
 * sized from segments and tubes.
 */
using UnityEngine;
using System.Collections;

//Put this script on an empty GameObject. 

//Tweak the attributes in the Inspector to change the primitive to your needs.

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class Primitives : MonoBehaviour {
    public float segmentRadius = 1f;
    public float tubeRadius = 0.1f;
    public int segments = 32;
    public int tubes = 12;

    static float Pi = 3.14159f;

    void Start() {
        Torus();
    }

    public void Torus() {
        // Each ring has one vertex per tube step, so the defaults give 32*12 = 384 vertices, 768
        // triangles and 2304 indices, the sizes the arrays below use.
        int vSize = segments * tubes;
        int triSize = vSize * 2;
        int triIndSize = triSize * 3;

        ArrayList vertList = new ArrayList();
        ArrayList triList = new ArrayList();

        float iSeg = (float)segments;
        float iTube = (float)tubes;

        float segStep = 2f * Pi / iSeg;
        float tubeStep = 2f * Pi / iTube;

        float x = 0f;
        float y = 0f;
        float z = 0f;

        // build coords
        ArrayList circList = new ArrayList();
        ArrayList tubeList = new ArrayList();

        for (int k = 0; k < iSeg; k++) {
            tubeList = new ArrayList();
            for (int j = 0; j < iTube; j++) {
                x = (segmentRadius + tubeRadius * Mathf.Cos(j * tubeStep)) * Mathf.Cos(k * segStep);
                y = (segmentRadius + tubeRadius * Mathf.Cos(j * tubeStep)) * Mathf.Sin(k * segStep);
                z = tubeRadius * Mathf.Sin(j * tubeStep);

                // y and z are swapped so the torus lies flat in the XZ plane, with its tube rising
                // along Y.
                tubeList.Add(new Vector3(x, z, y));
                vertList.Add(new Vector3(x, z, y));
            }
            circList.Add(tubeList);
        }

        // calc tris
        for (int k = 0; k < circList.Count; k++) {
            // The modulo wraps the last ring and the last tube vertex back to index 0, closing the
            // torus in both directions.
            int nextc = (k + 1) % circList.Count;
            ArrayList ring1 = (ArrayList)circList[k];
            ArrayList ring2 = (ArrayList)circList[nextc];
            for (int j = 0; j < ring1.Count; j++) {
                int nextj = (j + 1) % ring1.Count;
                Vector3 v0 = (Vector3)ring1[j];
                Vector3 v1 = (Vector3)ring1[nextj];
                Vector3 v2 = (Vector3)ring2[nextj];
                Vector3 v3 = (Vector3)ring2[j];

                // Each quad between ring k and ring k+1 becomes two triangles that share the v0–v2
                // diagonal, and IndexOf finds each vertex's index in vertList by its value.
                triList.Add(vertList.IndexOf(v0)); // j
                triList.Add(vertList.IndexOf(v1)); // j+1
                triList.Add(vertList.IndexOf(v2)); // j+1, k+1
                triList.Add(vertList.IndexOf(v2)); // j+1, k+1
                triList.Add(vertList.IndexOf(v3)); // j, k+1
                triList.Add(vertList.IndexOf(v0)); // j
            }
        }

        // create mesh
        Mesh mesh = new Mesh();
        Vector3[] verts = new Vector3[vSize];
        vertList.CopyTo(verts);
        int[] tris = new int[triIndSize];
        triList.CopyTo(tris);

        mesh.vertices = verts;
        mesh.triangles = tris;

        mesh.RecalculateBounds();
        mesh.RecalculateNormals();
        // Bounds and normals are recalculated before Optimize, so lit shaders get valid normals.
        mesh.Optimize();

        //Apply the mesh to our component
        MeshFilter mf = this.GetComponent(typeof(MeshFilter)) as MeshFilter;
        mf.mesh = mesh;
    }   
}
