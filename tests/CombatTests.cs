/*
 * Tests the Gun and the Monster against SceneTest's player. The constructor builds a gun holding
 * five bullets, with a muzzle light, an explosion renderer with three textures and a bullet
 * counter. A monster tagged "enemy" stands at z 30 with a collider and a reach of 2, with a main
 * camera at its default place. Shots are checked through the bullet count, the console output of
 * the played clip, the cloned bullet hole and the light's intensity per FixedUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : SceneTest
{
    readonly Gun gun;
    readonly Monster monster;
    readonly Collider target;

    public CombatTests()
    {
        gun = Make<Gun>("gun");
        monster = Make<Monster>("monster");
        Camera camera = Make<Camera>("camera");
        camera.tag = "MainCamera";
        gun.gunAnimator = gun.gameObject.AddComponent<Animator>();
        gun.gunExplosion = gun.gameObject.AddComponent<Light>();
        gun.audioSource = gun.gameObject.AddComponent<AudioSource>();
        gun.audioClip = new AudioClip { name = "shot" };
        gun.textures = new[] { new Texture(), new Texture(), new Texture() };
        gun.gunExplosionRenderer = gun.gameObject.AddComponent<Renderer>();
        gun.gunExplosionRenderer.enabled = false;
        gun.bulletCounter = Make<Text>();
        gun.bulletHole = new GameObject("bulletHole");
        gun.gameObject.SendMessage("Start");

        monster.tag = "enemy";
        monster.transform.position = new Vector3(0, 0, 30);
        target = monster.gameObject.AddComponent<Collider>();
        monster.player = player.gameObject;
        monster.scareScreen = new GameObject("scareScreen");
        monster.animator = monster.gameObject.AddComponent<Animator>();
        // The reach the last test measures against: a player 1.5 away is inside it.
        monster.distanceToPlayer = 2;
        monster.gameObject.SendMessage("Start");
    }

    [Fact]
    public void AHitSpendsABulletFlashesLeavesAHoleAndShootsTheMonster()
    {
        Assert.Equal("5", gun.bulletCounter.text);
        Assert.Contains("play shot", Output(gun.shoot));
        Assert.Equal("4", gun.bulletCounter.text);
        Assert.True(gun.gunAnimator.GetBool("shot"));
        Assert.False(monster.gameObject.activeSelf);
        Assert.False(monster.scareScreen.activeSelf);
        Transform hole = monster.transform.GetChild(0);
        Assert.Equal("bulletHole(Clone)", hole.name);
        // The hole is placed half a unit in front of the monster at z 30, so at z 29.5, with its
        // up direction turned to -z, back along the shot.
        Assert.Equal(new Vector3(0, 0, 29.5f), hole.position);
        Assert.Equal(-1, (hole.rotation * Vector3.up).z, 4);

        // The expected light intensity after each FixedUpdate: 1.9, 2 and 2.4, then 0. The
        // renderer shows textures 0, 1 and 2 on the first three steps and is off on the fourth.
        float[] steps = { 1.9f, 2, 2.4f, 0 };
        for(int i = 0; i < 4; i++)
        {
            gun.gameObject.SendMessage("FixedUpdate");
            Assert.Equal(steps[i], gun.gunExplosion.intensity);
            Assert.Equal(i < 3, gun.gunExplosionRenderer.enabled);
            if(i < 3)
                Assert.Same(gun.textures[i], gun.gunExplosionRenderer.material.GetTexture("1"));
        }
    }

    [Fact]
    public void AMissAnEmptyGunATriggerAndAFriendChangeWhatTheyShould()
    {
        // At z 101 the shot misses and no bullet is spent; at z 30 it hits.
        monster.transform.position = new Vector3(0, 0, 101);
        gun.shoot();
        Assert.Equal(5, gun.bullets);

        monster.transform.position = new Vector3(0, 0, 30);
        // Once untagged and made a trigger, the monster still costs a bullet but is neither shot
        // nor marked with a hole.
        monster.tag = "Untagged";
        target.isTrigger = true;
        gun.shoot();
        Assert.Equal(4, gun.bullets);
        Assert.True(monster.gameObject.activeSelf);
        Assert.Null(GameObject.Find("bulletHole(Clone)"));

        // With no bullets left, a shot does not light the muzzle.
        gun.bullets = 0;
        gun.gunExplosion.intensity = 0;
        gun.shoot();
        Assert.Equal(0, gun.gunExplosion.intensity);
    }

    [Fact]
    public void TheMonsterFacesThePlayerAtItsHeightAndAttacksWithinReach()
    {
        // The monster starts at height 3 and the player is at +x. One Update must drop it to y 0
        // and turn its forward to +x.
        player.transform.position = new Vector3(10, 3, 30);
        monster.transform.position = new Vector3(0, 3, 30);
        monster.gameObject.SendMessage("Update");
        Assert.Equal(new Vector3(0, 0, 30), monster.transform.position);
        Vector3 facing = monster.transform.rotation * Vector3.forward;
        Assert.Equal(1, facing.x, 4);
        Assert.True(monster.gameObject.activeSelf);

        // The player is now 1.5 away, inside the reach of 2, so the monster attacks. It also hides
        // itself and the scare screen.
        player.transform.position = new Vector3(1.5f, 0, 30);
        monster.gameObject.SendMessage("Update");
        Assert.True(monster.animator.GetBool("attack"));
        Assert.False(monster.gameObject.activeSelf);
        Assert.False(monster.scareScreen.activeSelf);
    }
}
