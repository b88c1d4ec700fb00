/*
 * Builds one inactive scene of visual effect components, configured through GameTest's Add helper
 * with field and value pairs, then switches it on and steps simulated time to check positions,
 * rotations, sort orders, sprites, activation and fades at chosen instants. Children made with On
 * are active themselves but wait for the root, so their enable hooks run when the scene turns on;
 * children made Inactive are switched on later to fire their own hooks at a known moment. The
 * checks sit at 0.45 s and 0.55 s, on either side of the 0.5 s delays, and at the end of two more
 * seconds. A second test checks that a non-looping pulse stops after its ticks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Xunit;

public class SceneEffectsTests : GameTest
{
    /// <summary>
    /// Activates the child at once; with an inactive parent it stays out of the hierarchy until the
    /// parent turns on.
    /// </summary>
    private static GameObject On(string name, GameObject parent)
    {
        var go = Inactive(name, parent.transform);
        go.SetActive(true);
        return go;
    }

    [Fact]
    public void EffectsMoveAnimateLayerAndEnableOnTheirTriggers()
    {
        // Stays inactive until every component is added, so all enable hooks fire together when it
        // turns on.
        var scene = Inactive("Stage");
        Add<Alpha.SetTargetFPS>(scene, "targetFrameRate", 60);
        var pulse = Add<PulseEffect>(On("Star", scene), "triggerOnEnable", true, "loop", true, "minPulse", Vector3.one, "maxPulse", Vector3.one * 2, "pulseSpeed", 5);
        // Two waypoints, (5, 0, 0) then (5, 5, 0); the sparks are later checked against the last
        // one.
        var path = new[] { new Vector3(5, 0, 0), new Vector3(5, 5, 0) }.Select(p => { var t = On("Point", scene).transform; t.position = p; return t; }).ToArray();
        var sparks = Add<FollowPathParticles>(On("Sparks", scene), "path", path, "speed", 0.2f);
        // Radius starts at 3; the assertions expect it below 2 while the sparks follow the path
        // and back at 3 once they are done.
        var system = sparks.gameObject.AddComponent<ParticleSystem>();
        var shape = system.shape;
        shape.radius = 3;
        Add<ChangeParticleRadiusOnFollow>(On("Radius", scene), "system", system, "follows", new[] { sparks }, "radius", 0.5f, "speed", 2);
        var cloud = Add<LoopingMovement>(On("Cloud", scene), "maxX", 3, "minX", -3, "speed", 6).transform;
        var mic = On("Mic", scene).transform;
        Add<MicMovement>(On("MicIn", scene), "microphone", mic, "moveSpeed", 2, "startY", 4);
        var wheel = Add<RotateOnAxis>(On("Wheel", scene), "rotationAxis", new Vector3(0, 0, 2));
        On("Spoke", wheel.gameObject).AddComponent<BoxCollider2D>();
        var flipped = On("Flipped", scene);
        flipped.transform.localScale = new Vector3(-1, 1, 1);
        // Arrow turns 45° because its parent's scale equals parentScale; Sign turns 90° because
        // the object it watches, Flipped, has the listened scale.
        var arrow = Add<RotateOnParentScale>(On("Arrow", flipped), "parentScale", new Vector3(-1, 1, 1), "eulerAngles", new Vector3(0, 0, 45)).transform;
        var sign = Add<RotateOnScale>(On("Sign", scene), "objectToListenTo", flipped, "scaleToListenTo", new Vector3(-1, 1, 1), "eulerAngles", new Vector3(0, 0, 90)).transform;
        // Three 1×1 sprites without texture; only their identities are compared.
        var sprites = new Sprite[3].Select(_ => Sprite.Create(null, new Rect(0, 0, 1, 1), Vector2.zero)).ToArray();
        var flash = On("Flash", scene);
        // Shows the sprites 0.1 s apart for two plays and then deactivates its object: still
        // active at 0.45 s, off by 0.55 s.
        Add<SpriteAnimation>(flash, "spriteRenderer", flash.AddComponent<SpriteRenderer>(), "sprites", sprites, "timeBetweenSprites", 0.1f, "DisablegameobjectOnComplete", true, "timesToPlay", 2);
        var door = On("Door", scene).AddComponent<SpriteRenderer>();
        // With randomStart false the door shows sprites[1] after the first frame, still at 0.45 s,
        // and sprites[2] at 0.55 s.
        Add<MainMenuAnimation>(door.gameObject, "spriteRenderer", door, "incompleteAnim", sprites.ToList(), "randomStart", false);
        var front = On("Front", scene).AddComponent<SpriteRenderer>();
        // From 3 the asserts expect 18 once Lift is enabled and 8 once it is disabled, so the pair
        // of components does not bring it back to 3.
        front.sortingOrder = 3;
        var lift = Inactive("Lift", scene.transform);
        Add<ChangeSpriteLayer>(lift, "spriteRenderer", new[] { front });
        Add<ChangeOrderOnEnable>(lift, "spriteRenderer", front, "layerChange", 5);
        var shadow = On("Shadow", scene).AddComponent<SpriteRenderer>();
        shadow.enabled = false;
        var showShadow = Inactive("ShowShadow", scene.transform);
        // Each show and hide object acts after 0.5 s: nothing has changed at 0.45 s, shadow and
        // prop are on at 0.55 s, and disabling the hide objects turns them off again within the
        // last two seconds.
        Add<EnableRendererOnEnable>(showShadow, "spriteRenderer", shadow, "delay", 0.5f);
        var hideShadow = On("HideShadow", scene);
        Add<EnableRendererOnDisable>(hideShadow, "spriteRenderer", shadow, "delay", 0.5f, "enable", false);
        var prop = Inactive("Prop", scene.transform);
        var showProp = Inactive("ShowProp", scene.transform);
        Add<EnableOnEnable>(showProp, "objectsToActivate", new[] { prop }, "delay", 0.5f);
        var hideProp = On("HideProp", scene);
        Add<EnableOnDisable>(hideProp, "objectsToActivate", new[] { prop }, "delay", 0.5f, "enabledBool", false);
        var hint = Inactive("Hint", scene.transform);
        // With times 2, the asserts expect the first two activations to leave it inactive and the
        // third to stay.
        Add<EnableAfterTimesActive>(hint, "times", 2);
        var burst = On("Burst", scene).AddComponent<ParticleSystem>();
        // Data is a private nested type, so the one-entry array is built by reflection: event
        // "boom", the burst system and a 0.5 s delay.
        var dataType = typeof(PlayParticleOnAnimationEvent).GetNestedType("Data", System.Reflection.BindingFlags.NonPublic);
        var data = Array.CreateInstance(dataType, 1);
        object entry = Activator.CreateInstance(dataType);
        dataType.GetField("name").SetValue(entry, "boom");
        dataType.GetField("system").SetValue(entry, burst);
        dataType.GetField("delay").SetValue(entry, 0.5f);
        data.SetValue(entry, 0);
        Add<PlayParticleOnAnimationEvent>(On("Boom", scene), "data", data);
        var fadeIn = Inactive("FadeIn", scene.transform);
        // Starts at alpha 1; at the end the Image compares false in the final assert, Unity's test
        // for a destroyed object.
        Add<StartFadeOnEnable>(fadeIn, "beginAlpha", 1, "destAlpha", 0, "speed", 1);

        scene.SetActive(true);
        Assert.Equal(60, Application.targetFrameRate);
        // The mic sits at startY 4 as soon as the scene turns on, before any frame, and ends near
        // 0.
        Assert.Equal(4, mic.position.y);
        EngineHost.RunFrame();
        Assert.Equal(45, arrow.eulerAngles.z, 3);
        Assert.Equal(90, sign.eulerAngles.z, 3);
        Assert.Same(sprites[1], door.sprite);

        // Sparks are started by hand; 2.45 s later they are within 1 unit of the last waypoint.
        sparks.Trigger();
        lift.SetActive(true);
        Assert.Equal(18, front.sortingOrder);
        lift.SetActive(false);
        Assert.Equal(8, front.sortingOrder);
        showShadow.SetActive(true);
        showProp.SetActive(true);
        // Activates hint three times, reading activeSelf after each.
        Assert.Equal(new[] { false, false, true }, new int[3].Select(_ => { hint.SetActive(true); return hint.activeSelf; }));
        GlobalEvents.Invoke(new Utils.AnimationEvent("boom"));
        fadeIn.SetActive(true);
        var fade = UnityEngine.Object.FindObjectsOfType<Image>().Single();
        Assert.Equal(1, fade.color.a);

        Seconds(0.45f);
        Assert.True(pulse.transform.localScale.x > 1.5f);
        Assert.Equal(2.8f, cloud.localPosition.x, 3);
        Assert.True(system.shape.radius < 2);
        // The flash term inside the OR asserts it is still active at 0.45 s.
        Assert.False(prop.activeSelf || shadow.enabled || burst.isPlaying || flash.activeSelf == false);
        Assert.Equal(56, wheel.transform.eulerAngles.z, 3);
        Assert.Same(sprites[1], door.sprite);
        Seconds(0.1f);
        Assert.Same(sprites[2], door.sprite);
        Assert.True(prop.activeSelf && shadow.enabled && burst.isPlaying && !flash.activeSelf);
        hideProp.SetActive(false);
        hideShadow.SetActive(false);
        wheel.shouldRotate = false;
        Seconds(2);
        Assert.False(prop.activeSelf || shadow.enabled || fade);
        Assert.Equal(3, system.shape.radius);
        Assert.True(Vector3.Distance(path[1].position, sparks.transform.position) < 1);
        Assert.InRange(mic.position.y, -0.05f, 0);
        Assert.InRange(cloud.localPosition.x, -3, 3);
        Assert.Equal(68, wheel.transform.eulerAngles.z, 3);

        // played for good while it plays, the flash keeps one pace and never switches off
        flash.SetActive(true);
        flash.GetComponent<SpriteAnimation>().Play(1, true);
        EngineHost.RunFrame();
        Assert.Same(sprites[1], flash.GetComponent<SpriteRenderer>().sprite);
        Seconds(1);
        Assert.True(flash.activeSelf);
    }

    [Fact]
    public void APulseWithoutLoopStopsAfterItsTicks()
    {
        // No loop and no trigger-on-enable, so Trigger starts it and it runs for two ticks only.
        var pulse = Add<PulseEffect>(new GameObject("Star"), "minPulse", Vector3.one, "maxPulse", Vector3.one * 2, "pulseSpeed", 5, "ticks", 2);
        pulse.Trigger();
        Seconds(0.2f);
        Assert.True(pulse.transform.localScale.x > 1.2f);
        // By 5.2 s the pulse is over, so one more second must leave localScale unchanged.
        Seconds(5);
        var scale = pulse.transform.localScale;
        Seconds(1);
        Assert.Equal(scale, pulse.transform.localScale);
    }
}
