// The garden game (level 4): the hand brings the seeds, the fertilizer and the watering can, the
// holes take them, and the insects come once every plant has grown.
using UnityEngine;

public static partial class Scenes
{
    static void Garden()
    {
        Common(1);
        exAtlas atlas = Atlas("hand", "seed_0", "seed_1", "seed_2", "water", "muck", "hole", "drop", "insect", "effect", "kill", "pass");
        exAtlas plants = Atlas("plant_0", "plant_1", "plant_2");

        // The hand waits off screen at x 900 and offers each item at x 470 - 60.
        GameObject hand = Obj("Hand", 900, 150);
        Sprite(hand, atlas, "hand");
        for (int i = 0; i < 3; i++)
        {
            GameObject seed = Obj("seed" + i, -60, 0, 0, hand);
            seed.tag = "seek";
            Sprite(seed, atlas, "seed_" + i);
        }
        OnHandScript h = hand.AddComponent<OnHandScript>();
        h.GLOALEFFECT = Effect(atlas, "effect");
        h.muckObject = Sprite(Obj("muck", -60, 0, 0, hand), atlas, "muck", false);
        // The can comes a little in front, so it is pressed rather than the fertilizer under it.
        h.waterObject = Sprite(Obj("water", -60, 0, -0.5f, hand), atlas, "water", false);

        GameObject muck = Obj("Muck", 0, 0);
        Sprite(muck, atlas, "muck");
        Box(muck, 100, 100);
        Obj("point", 0, -30, 0, muck);
        h.MuckGameObject = Engine.Prefab(muck);

        GameObject drop = Obj("Drop", 0, 0);
        Sprite(drop, atlas, "drop");
        drop.AddComponent<WaterOne>();
        GameObject water = Obj("Water", 0, 0);
        Sprite(water, atlas, "water");
        Audio(water, "Sound/TY_yy_004");
        Box(water, 120, 120);
        water.AddComponent<MoveWaterScript>();
        Transmitter t = water.AddComponent<Transmitter>();
        t.one = Engine.Prefab(drop);
        t.transFORM = new[] { Obj("spout0", -50, -20, 0, water).transform, Obj("spout1", -40, -30, 0, water).transform };
        h.WaterGameObject = Engine.Prefab(water);

        for (int i = 0; i < 3; i++)
        {
            GameObject hole = Obj("hole" + i, -200 + 200 * i, -200);
            Sprite(hole, atlas, "hole");
            Box(hole, 160, 160);
            Filling f = hole.AddComponent<Filling>();
            f.kengObject = Obj("keng", 0, 0, 0, hole);
            f.plant = Sprite(Obj("plant", 0, 40, -0.1f, hole), plants, "plant_0", false);
        }

        GameObject insect = Obj("Insect", 0, 0);
        GameObject bug = Obj("bug", 0, 0, 0, insect);
        Sprite(bug, atlas, "insect");
        Box(bug, 80, 80);
        bug.AddComponent<KillMonster>();
        GameGardenLevel g = Obj("GameGardenLevel", 0, 0).AddComponent<GameGardenLevel>();
        g.monster = Engine.Prefab(insect);
        g.killEffect = Effect(atlas, "kill");
        g.passEffect = Effect(atlas, "pass");
    }

    static GameObject Effect(exAtlas atlas, string sprite)
    {
        GameObject e = Obj(sprite, 0, 0);
        Sprite(e, atlas, sprite);
        return Engine.Prefab(e);
    }
}
