/*
 * Dents a car's meshes where Box-tagged objects hit it and eases them back toward their starting
 * shape each frame. Start caches every mesh's original vertices. A Box hit pushes vertices within
 * damageRadius of each contact along the impact velocity, capped at maximumDamage from the
 * original. Update's Damage blends them back and checks the shared hit count.
 */
using UnityEngine;

public class CarBroken : MonoBehaviour
{
  public float damageMultiplier = 1;
  public MeshFilter[] deformableMeshFilters;
  Quaternion rot = Quaternion.identity;
  Vector3 localVector;
  originalMeshVerts[] originalMeshData;
  public float randomizeVertices = 1f;
  public float damageRadius = 0.5f;
  public float maximumDamage = 0.5f;
  /// <summary>
  /// Shared by every car: counts Box hits, and the first car to see five or more completes the
  /// level and resets it.
  /// </summary>
  public static int count;
  public GamePlay gameplay;

  private void Start()
  {
    DamageInit();
  }

  private void DamageInit()
  {
    if (deformableMeshFilters.Length == 0)
    {
      deformableMeshFilters = GetComponentsInChildren<MeshFilter>();
    }
    LoadOriginalMeshData();
  }

  void LoadOriginalMeshData()
  {
    originalMeshData = new originalMeshVerts[deformableMeshFilters.Length];
    for (int i = 0; i < deformableMeshFilters.Length; i++)
    {
      originalMeshData[i].meshVerts = deformableMeshFilters[i].mesh.vertices;
    }
  }

  void OnCollisionEnter(Collision collision)
  {
    if (collision.gameObject.tag == "Box")
    {
      count++;
      Debug.Log("Collision is being called");
      Vector3 realtiveVelocity = collision.relativeVelocity;
      // Weights the push by one minus the alignment of the car's up axis with the contact normal,
      // so a hit from straight above gives no push.
      realtiveVelocity *= 1f - Mathf.Abs(Vector3.Dot(transform.up, collision.contacts[0].normal));
      float cos = Mathf.Abs(Vector3.Dot(collision.contacts[0].normal, realtiveVelocity.normalized));
      // Dividing by 50 scales the push: with a multiplier of 1, a relative speed of 10 units per
      // second becomes a 0.2-unit push.
      localVector = transform.InverseTransformDirection(realtiveVelocity) * (damageMultiplier / 50f);

      if (originalMeshData == null)
      {
        LoadOriginalMeshData();
      }

      for (int i = 0; i < deformableMeshFilters.Length; i++)
      {
        DeformMesh(deformableMeshFilters[i].mesh, originalMeshData[i].meshVerts, collision, cos, deformableMeshFilters[i].transform, rot);
      }
    }
  }

  void DeformMesh(Mesh mesh, Vector3[] originalMesh, Collision collision, float cos, Transform meshTransform, Quaternion rot)
  {
    Vector3[] vertices = mesh.vertices;

    foreach (ContactPoint contact in collision.contacts)
    {
      Vector3 point = meshTransform.InverseTransformPoint(contact.point);

      for (int i = 0; i < vertices.Length; i++)
      {
        if ((point - vertices[i]).magnitude < damageRadius)
        {
          // Falloff is linear: with a radius of 0.5, a vertex 0.25 from the contact gets half of
          // localVector times cos, plus a small random jitter.
          vertices[i] += rot * ((localVector * (damageRadius - (point - vertices[i]).magnitude) / damageRadius) *
                             cos + UnityEngine.Random.onUnitSphere * (this.randomizeVertices / 500f));

          if (this.maximumDamage > 0)
          {
            if ((vertices[i] - originalMesh[i]).magnitude > this.maximumDamage)
            {
              // A vertex 0.8 from its original with maximumDamage 0.5 is pulled back to 0.5 along
              // the same direction.
              vertices[i] = originalMesh[i] + (vertices[i] - originalMesh[i]).normalized * this.maximumDamage;
            }
          }

        }
      }
    }
    mesh.vertices = vertices;
    mesh.RecalculateBounds();
    mesh.Optimize();
  }

  void Damage()
  {
    for (int i = 0; i < deformableMeshFilters.Length; i++)
    {
      Vector3[] vertices = deformableMeshFilters[i].mesh.vertices;

      if (originalMeshData == null)
      {
        LoadOriginalMeshData();
      }

      for (int x = 0; x < vertices.Length; x++)
      {
        // Closes deltaTime*2 of the remaining gap each frame, about 3.3 percent at 60 frames per
        // second.
        vertices[x] = vertices[x] + (originalMeshData[i].meshVerts[x] - vertices[x]) * (Time.deltaTime * 2);
      }

      deformableMeshFilters[i].mesh.vertices = vertices;
      deformableMeshFilters[i].mesh.RecalculateNormals();
      deformableMeshFilters[i].mesh.RecalculateBounds();
    }
  }

  struct originalMeshVerts
  {
    public Vector3[] meshVerts;
  }

  // Update is called once per frame
  void Update()
  {
    Damage();

    // count is static, so Box hits on every car add up toward five.
    if (count >= 5)
    {
      gameplay.LevelComplete();
      count = 0;
    }

  }
}
