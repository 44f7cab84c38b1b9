// The litter game (level 3): ten pieces fall onto the floor at y -330, then each is dragged into
// its bin at the top (types 0 and 1 to bin 0 at x -300, 2 and 3 to bin 1 at x 0, 4 and 5 to bin
// 2 at x 300). The type is the digit at index 8 of the piece's sprite name.
using UnityEngine;

public static partial class Scenes
{
    static void Trash()
    {
        Common(1);
        exAtlas atlas = Atlas("tr_bg", "tr_box_0", "tr_box_1", "tr_box_2", "tr_item_0", "tr_item_1", "tr_item_2",
            "tr_item_3", "tr_item_4", "tr_item_5", "tr_star", "tr_effect");
        GameObject bg = Obj("Background", 0, 0, 5);
        Sprite(bg, atlas, "tr_bg");

        GameTrash game = Obj("GameTrash", 0, 0).AddComponent<GameTrash>();
        game.UIScaleObject = new[] { bg };
        game.TrashBoxObject = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject box = Obj("TrashBox" + i, -300 + 300 * i, 200);
            Sprite(box, atlas, "tr_box_" + i);
            Box(box, 200, 160);
            game.TrashBoxObject[i] = box;
        }

        GameObject star = Obj("Star", 0, 0);
        Sprite(star, atlas, "tr_star");
        star.AddComponent<Renderer>();
        star.AddComponent<StarRunning>().texture = new[] { new Texture { name = "star_0" }, new Texture { name = "star_1" } };
        GameObject effect = Obj("StarEffect", 0, 0);
        StarListPostion stars = effect.AddComponent<StarListPostion>();
        stars.text = Engine.Prefab(star);
        stars.starPostion = new[] { new Vector3(-60, 40), new Vector3(60, 40), new Vector3(0, 70), new Vector3(-40, -40), new Vector3(40, -40) };
        game.StarEffect = Engine.Prefab(effect);
        GameObject global = Obj("GloalEffect", 0, 0, -1);
        Sprite(global, atlas, "tr_effect");
        game.GloalEffect = Engine.Prefab(global);

        Box(Obj("Floor", 0, -330), 1100, 40);
        for (int i = 0; i < 10; i++)
        {
            GameObject piece = Obj("trash" + i, -450 + 100 * i, -150 - 30 * (i % 2));
            Sprite(piece, atlas, "tr_item_" + i % 6);
            Box(piece, 80, 80);
            piece.AddComponent<Rigidbody>();
            piece.AddComponent<TrashScript>();
        }
    }
}
