/*
 * Contracts for a water simulation. IDynamicWaterFieldState answers water-level queries at a
 * point. IDynamicWaterFluidVolume adds the transform, size, density, collider and splash creation.
 * IDynamicWaterSettings combines these with grid, solver, mesh and obstruction options. MeshStruct
 * holds parallel mesh buffers.
 */
namespace LostPolygon.DynamicWaterSystem {
	public interface IDynamicWaterFieldState {
		float GetWaterLevel(UnityEngine.Vector3 position);
		float GetWaterLevel(float x, float y, float z);
		float GetWaterLevel(float x, float z);
	}

	public interface IDynamicWaterFluidVolume : IDynamicWaterFieldState {
		UnityEngine.Transform transform { get; }
		UnityEngine.Vector2 Size { get; }
		float Density { get; }
		UnityEngine.BoxCollider Collider { get; }
		void CreateSplash(UnityEngine.Vector3 center, float radius, float force);
	}

	public interface IDynamicWaterMeshSettings {
		bool CalculateNormals { get; }
		bool UseFastNormals { get; }
		bool SetTangents { get; }
	}

	/// <summary>
	/// Declares its own CalculateNormals, UseFastNormals and SetTangents instead of inheriting
	/// IDynamicWaterMeshSettings, so an implementer satisfies that interface only by listing it
	/// separately.
	/// </summary>
	public interface IDynamicWaterSettings : IDynamicWaterFieldState, IDynamicWaterFluidVolume {
		Vector2Int GridSize { get; }
		float NodeSize { get; }
		DynamicWaterSolver Solver { get; }
		bool CalculateNormals { get; }
		bool UseFastNormals { get; }
		bool SetTangents { get; }
		bool UseObstructions { get; }
		int ObstructionDataErosion { get; }
		bool MeshBakeObstructionData { get; }
		int MaxResolution();
		float MaxSpeed();
		UnityEngine.BoxCollider PlaneCollider { get; }
	}

	public interface IDynamicWaterSolverFieldState {
		float GetFieldValue(float x, float z);
	}

	/// <summary>
	/// These arrays hold triangle indices and per-vertex data for a single mesh.
	/// </summary>
	internal struct MeshStruct {
		public int[] Triangles;
		public UnityEngine.Vector3[] Vertices;
		public UnityEngine.Vector3[] Normals;
		public UnityEngine.Vector4[] Tangents;
		public UnityEngine.Vector2[] UV;
		public UnityEngine.Color32[] Colors32;
	}
}
