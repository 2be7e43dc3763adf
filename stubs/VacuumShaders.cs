// Stand-in for the VacuumShaders TerrainToMesh plug-in: DetectPlayerShop imports its namespace and uses nothing of it.
namespace VacuumShaders.TerrainToMesh
{
}
