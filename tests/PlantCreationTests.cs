/*
 * Drives the plant placer with 8 by 8 position maps whose alpha varies only by column. The tests
 * check where trees and grass are cloned, which unused templates are removed, and which warnings
 * and errors switch a kind off. Plants builds the same placer every time, and each test changes
 * only the fields it probes before running frames. Clones are told apart from templates by their
 * "(Clone)" suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class PlantCreationTests : Scene
{
    // Top view over x and z from -100 to 100: the left half of a map lies at x below 0.
    static PlantCreationSystem Plants(Func<int, float> treeAlpha, Func<int, float> grassAlpha)
    {
        // The placer gets eight summer templates, tree_2d_0001 to 0008, sixteen winter ones,
        // wintertree_2d_0001 to 0016, and one grass template as children. The tests look these up
        // by name to see which were removed.
        PlantCreationSystem plants = Add<PlantCreationSystem>("Plants");
        List<string> children = Enumerable.Range(1, 8).Select(i => "tree_2d_000" + i)
            .Concat(Enumerable.Range(1, 16).Select(i => "wintertree_2d_" + i.ToString("0000"))).ToList();
        children.Add("grass_2d_0001");
        foreach (string name in children) new GameObject(name).transform.parent = plants.transform;
        plants.tree_position_map = Map(treeAlpha);
        plants.grass_position_map = Map(grassAlpha);
        plants.map_orientation = PlantCreationSystem.MAP_ORIENTATION.TOP_VIEW;
        plants.MAP_X_LEFT = plants.MAP_Z_BOTTOM = -100;
        plants.MAP_X_RIGHT = plants.MAP_Z_TOP = 100;
        plants.using_terrain_engine = false;
        // Both caps are 30, which is the count the terrain and zero-setting tests expect from a
        // kind that stays on.
        plants.MAX_2D_TREES = plants.MAX_2D_GRASS = 30;
        plants.viewport_camera = new GameObject("Camera");
        return plants;
    }

    // An 8 by 8 map whose alpha depends on the column.
    static Texture2D Map(Func<int, float> alpha)
    {
        Texture2D map = new Texture2D(8, 8);
        for (int x = 0; x < 8; x++)
        {
            // Every row gets the same alpha. With columns 0 to 3 set and columns 4 to 7 not set,
            // only the x below 0 half of the top view counts.
            for (int y = 0; y < 8; y++) map.SetPixel(x, y, new Color(1, 1, 1, alpha(x)));
        }
        return map;
    }

    static List<Transform> Clones(PlantCreationSystem plants, string prefix)
    {
        // Both prefix and suffix must match, so an empty prefix counts every clone of any kind.
        return plants.transform.children.Where(c => c.gameObject.name.StartsWith(prefix) && c.gameObject.name.EndsWith("(Clone)")).ToList();
    }

    [Theory]
    [InlineData(PlantCreationSystem.TREE_TYPE.SUMMER_TREES, "tree_2d_", "wintertree_2d_")]
    [InlineData(PlantCreationSystem.TREE_TYPE.WINTER_TREES, "wintertree_2d_", "tree_2d_")]
    public void TreesGrowWhereTheMapIsOpaqueNearTheCameraAndFaceIt(PlantCreationSystem.TREE_TYPE type, string kept, string gone)
    {
        // Tree alpha is 1 on the left half and 0.5 on the right, so trees may only appear where x
        // is below 0.
        PlantCreationSystem plants = Plants(x => x < 4 ? 1 : 0.5f, x => 1);
        plants.tree_type = type;
        plants.generate_grass = false;
        plants.tree_view_distance = 80;
        Transform camera = plants.viewport_camera.transform;
        // Each tree must copy this 30 degree yaw.
        camera.eulerAngles = new Vector3(0, 30, 0);
        Frames(1);
        // The unused type's templates are removed, while the chosen type's templates are kept.
        Assert.Null(plants.transform.Find(gone + "0001"));
        Assert.NotNull(plants.transform.Find(kept + "0001"));
        List<Transform> trees = Clones(plants, kept);
        Assert.NotEmpty(trees);
        // Counting all clones against the kept kind shows that no clones of the other tree type or
        // of grass were made.
        Assert.Equal(trees.Count, Clones(plants, "").Count);
        Assert.All(trees, tree =>
        {
            Assert.True(tree.position.x < 0);
            Assert.True(Vector3.Distance(tree.position, camera.position) < 80);
            Assert.Equal(30, tree.eulerAngles.y);
        });
        // Moving the camera 10000 away puts every clone beyond the 80 view distance, so the next
        // frame must clear them all.
        camera.position = new Vector3(10000, 0, 0);
        Frames(1);
        Assert.Empty(Clones(plants, ""));
    }

    [Fact]
    public void WithoutTheTerrainGrassGrowsWhereTheMapIsNotClearNearTheCamera()
    {
        // Grass alpha of 0.1 on the left counts as grass-bearing. Trees are off, so their
        // templates must be removed even though the tree map is fully opaque.
        PlantCreationSystem plants = Plants(x => 1, x => x < 4 ? 0.1f : 0);
        plants.generate_trees = false;
        plants.grass_view_distance = 80;
        Frames(1);
        Assert.Null(plants.transform.Find("tree_2d_0001"));
        List<Transform> grass = Clones(plants, "grass_2d_0001");
        Assert.NotEmpty(grass);
        Assert.All(grass, blade =>
        {
            Assert.True(blade.position.x < 0);
            Assert.True(Vector3.Distance(blade.position, plants.viewport_camera.transform.position) < 80);
        });
    }

    [Theory]
    [InlineData(PlantCreationSystem.MAP_ORIENTATION.TOP_VIEW)]
    [InlineData(PlantCreationSystem.MAP_ORIENTATION.BOTTOM_VIEW)]
    public void WithTheTerrainTreesStandOnItAndGrassIsOff(PlantCreationSystem.MAP_ORIENTATION orientation)
    {
        PlantCreationSystem plants = Plants(x => 1, x => 1);
        plants.map_orientation = orientation;
        plants.using_terrain_engine = true;
        plants.terrain = Add<Terrain>("Terrain");
        // The corner heights 0, 10, 20 and 30 make the ground a plane rising 10 across x and 20
        // across z over the 200 unit map. A tree at x 0, z 0 should sit at 5 + 10 - 0.2 = 14.8.
        plants.terrain.terrainData = new TerrainData { heights = new float[,] { { 0, 10 }, { 20, 30 } } };
        plants.tree_view_distance = 1000;
        Frames(1);
        Assert.Null(plants.transform.Find("grass_2d_0001"));
        Assert.Empty(Clones(plants, "grass_2d_0001"));
        List<Transform> trees = Clones(plants, "tree_2d_");
        // With a 1000 view distance all 30 allowed trees are placed, and both orientations must
        // give the same heights.
        Assert.Equal(30, trees.Count);
        Assert.All(trees, tree => Assert.Equal((tree.position.x + 100) / 20 + (tree.position.z + 100) / 10 - 0.2f, tree.position.y, 3));
    }

    [Theory]
    [InlineData(true, "tree_position_map has no pixel with alpha 1", "tree_2d_")]
    [InlineData(false, "grass_position_map has no pixel with alpha above 0", "grass_2d_")]
    public async Task AMapWithNoUsablePixelSwitchesThatKindOffWithAWarning(bool trees, string warning, string off)
    {
        // For the trees row the whole tree map is 0.99, just under the required 1. For the grass
        // row the grass map is 0. In both rows the other map stays usable.
        PlantCreationSystem plants = Plants(x => trees ? 0.99f : 1, x => trees ? 1 : 0);
        plants.tree_view_distance = plants.grass_view_distance = 1000;
        // The frame runs on a task with a 10 second timeout, so a placer that loops forever on an
        // unusable map fails the test instead of hanging it.
        Task frame = Task.Run(() => Frames(1));
        Assert.Same(frame, await Task.WhenAny(frame, Task.Delay(10000)));
        Assert.Contains("Warning: Plant Creation System: " + warning, Log);
        Assert.Null(plants.transform.Find(off + "0001"));
        Assert.Empty(Clones(plants, off));
    }

    [Theory]
    [InlineData("map", "Missing tree_position_map")]
    [InlineData("bounds", "Missing scales")]
    [InlineData("camera", "Missing Viewport_position_object")]
    [InlineData("terrain", "You are running the script in terrain-mode")]
    public void AMissingSettingLogsAnErrorAndDestroysThePlacer(string missing, string error)
    {
        PlantCreationSystem plants = Plants(x => 1, x => 1);
        if (missing == "map") plants.tree_position_map = null;
        // Setting all four bounds to 0 counts as missing scales.
        if (missing == "bounds") plants.MAP_X_LEFT = plants.MAP_X_RIGHT = plants.MAP_Z_TOP = plants.MAP_Z_BOTTOM = 0;
        if (missing == "camera") plants.viewport_camera = null;
        // Terrain mode with no terrain assigned must fail.
        if (missing == "terrain") plants.using_terrain_engine = true;
        // Two frames are run, so the destruction may land one frame after the error is logged.
        Frames(2);
        Assert.Contains("Error: Plant Creation System: " + error, Log);
        Assert.True(plants.gameObject.destroyed);
    }

    [Theory]
    [InlineData("MAX_2D_TREES", "Trees are enabled, but max_trees is set to 0", "tree_2d_", "grass_2d_")]
    [InlineData("tree_view_distance", "Tree view distance is set to 0", "tree_2d_", "grass_2d_")]
    [InlineData("MAX_2D_GRASS", "Grass is enabled, but max_grass is set to 0", "grass_2d_", "tree_2d_")]
    [InlineData("grass_view_distance", "Grass view distance is set to 0", "grass_2d_", "tree_2d_")]
    public void AZeroCountOrViewDistanceSwitchesThatKindOffWithAWarning(string field, string warning, string off, string on)
    {
        PlantCreationSystem plants = Plants(x => 1, x => 1);
        plants.tree_view_distance = plants.grass_view_distance = 1000;
        FieldInfo zeroed = typeof(PlantCreationSystem).GetField(field);
        // The zero is boxed as an int or a float to match the field, since FieldInfo.SetValue does
        // not convert between the two.
        zeroed.SetValue(plants, zeroed.FieldType == typeof(int) ? 0 : (object)0f);
        Frames(1);
        Assert.Contains("Warning: Plant Creation System: " + warning, Log);
        Assert.Empty(Clones(plants, off));
        // The other kind still fills its cap of 30.
        Assert.Equal(30, Clones(plants, on).Count);
    }
}
