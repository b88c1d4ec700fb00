/*
 * Checks the sound components and the AudioManager they play through, fetched from Dependencies on
 * each access. Assets come from GameTest's Asset helper, some with a clip length in seconds, and
 * the private serialized structs some components hold are built by Items through reflection. The
 * first test wires one scene of sound components and fires each trigger (enable, disable,
 * animation and game events, visibility), then checks a Fade's alpha and the mixer level. The
 * others check what StopAll stops and keeps, and how a finished sound hands its channel back to
 * GetAvailableChannel.
 */
using System;
using System.Linq;
using System.Reflection;
using SimonSays;
using UnityEngine;
using UnityEngine.Audio;
using Utils;
using Xunit;
using Object = UnityEngine.Object;

public class SoundTests : GameTest
{
    private AudioManager manager => Dependencies.Get<AudioManager>();

    /// <summary>An array of a component's private serialized struct, one element per list of field names and values.</summary>
    private static Array Items<T>(string type, params object[][] items)
    {
        var t = typeof(T).GetNestedType(type, BindingFlags.NonPublic);
        var array = Array.CreateInstance(t, items.Length);
        for (int i = 0; i < items.Length; i++)
        {
            object item = Activator.CreateInstance(t);
            for (int j = 0; j < items[i].Length; j += 2)
            {
                t.GetField((string)items[i][j]).SetValue(item, items[i][j + 1]);
            }
            array.SetValue(item, i);
        }
        return array;
    }

    [Fact]
    public void SoundComponentsPlayAssetsWithTheirSettingsOnTheirTriggers()
    {
        var mixer = Mixer();
        var group = new AudioMixerGroup(mixer, "SFX");
        var hum = Asset("hum", 2f);
        // Every mixer setting on the asset must reach the AudioSource; they are checked below in
        // the same order.
        foreach (var (field, value) in new (string, object)[] { ("audioMixerGroup", group), ("volume", .5f), ("pitch", 2f), ("stereoPan", .3f), ("spatialBlend", .2f), ("reverbZoneMix", .7f) })
        {
            EngineHost.SetField(hum, field, value);
        }
        AudioAsset door = Asset("door"), boom = Asset("boom"), win = Asset("win"), fail = Asset("fail"), chirp = Asset("chirp");

        var scene = Inactive("Scene");
        var camera = Inactive("Camera", scene.transform);
        camera.tag = "MainCamera";
        var bird = Inactive("Bird", scene.transform);
        var renderer = bird.AddComponent<MeshRenderer>();
        var humming = Inactive("Hum", scene.transform);
        Add<PlaySoundOnEnable>(humming, "asset", hum, "loop", true);
        var quiet = Inactive("Quiet", scene.transform);
        // Stops the asset named "hum" when Quiet is activated.
        Add<StopSound>(quiet, "disableThis", "hum");
        var sounds = Inactive("Sounds", scene.transform);
        Add<PlaySoundOnDisable>(sounds, "asset", door);
        Add<PlaySoundOnAnimationEvent>(sounds, "data", Items<PlaySoundOnAnimationEvent>("Data", new object[] { "name", "boom", "audioAsset", boom }));
        Add<PlayRandomSoundOnRoundCompleted>(sounds, "sounds", Items<PlayRandomSoundOnRoundCompleted>("Sound", new object[] { "Asset", win }));
        Add<PlayRandomSoundOnWrongButtonPressed>(sounds, "sounds", Items<PlayRandomSoundOnWrongButtonPressed>("Sound", new object[] { "Asset", fail }));
        Add<PlaySoundOnBecameVisible>(sounds, "cam", camera.AddComponent<Camera>(), "data",
            Items<PlaySoundOnBecameVisible>("Data", new object[] { "meshRenderer", renderer, "asset", chirp, "loop", true }));
        // Hum and Quiet stay inactive here so their enable hooks fire later at chosen moments.
        foreach (var go in new[] { scene, camera, bird, sounds })
        {
            go.SetActive(true);
        }
        EngineHost.RunFrame();
        // The bird at the origin is in view after one frame, so the chirp loop plays.
        Assert.True(manager.IsPlaying(chirp));

        humming.SetActive(true);
        var source = Object.FindObjectsOfType<AudioSource>().Single(s => s.clip == hum.AudioClip);
        Assert.Equal(new object[] { group, .5f, 2f, .3f, .2f, .7f, true, true },
            new object[] { source.outputAudioMixerGroup, source.volume, source.pitch, source.panStereo, source.spatialBlend, source.reverbZoneMix, source.loop, source.isPlaying });
        quiet.SetActive(true);
        Assert.False(manager.IsPlaying(hum));

        GlobalEvents.Invoke(new Utils.AnimationEvent("boom"));
        GlobalEvents.Invoke(new RoundCompletedEvent());
        GlobalEvents.Invoke(new WrongButtonPressedEvent());
        Assert.All(new[] { boom, win, fail }, a => Assert.True(manager.IsPlaying(a)));

        // Volume falls from 1 at the view's centre to 0 at its side; out of view the sound stops.
        bird.transform.position = new Vector3(4, 0, 0);
        EngineHost.RunFrame();
        // At x = 4 the expected volume is 0.55.
        Assert.Equal(.55f, Object.FindObjectsOfType<AudioSource>().Single(s => s.clip == chirp.AudioClip).volume, 3);
        bird.transform.position = new Vector3(10, 0, 0);
        EngineHost.RunFrame();
        Assert.False(manager.IsPlaying(chirp));
        // Disabling Sounds fires PlaySoundOnDisable, so the door starts.
        sounds.SetActive(false);
        Assert.True(manager.IsPlaying(door));

        var fade = new Fade();
        bool faded = false;
        fade.onFadeCompleteEvent += () => faded = true;
        // Asserted: alpha 0.5 and -40 dB after 0.25 s, and the completion event only after the
        // second 0.25 s.
        fade.Start(1, .5f, true);
        Seconds(.25f);
        Assert.Equal(.5f, fade.Alpha, 3);
        Assert.Equal(-40f, Db(mixer), 3);
        Assert.False(faded);
        Seconds(.25f);
        Assert.True(faded);
    }

    [Fact]
    public void StopAllStopsOnlyLoopsWhenAskedAndKeepsTheChannels()
    {
        // hum loops every 1 s; talk is a 3 s one-shot, so at 1.5 s hum has looped and talk still
        // plays.
        AudioAsset hum = Asset("hum", 1f), talk = Asset("talk", 3f);
        var loop = manager.Play(hum, true);
        manager.Play(talk, false);
        Seconds(1.5f);
        Assert.True(manager.IsPlaying(hum));

        // Stops the loop but leaves the one-shot playing.
        manager.StopAll(true, true);
        Assert.False(manager.IsPlaying(hum));
        Assert.True(manager.IsPlaying(talk));

        // Playing hum again hands back the same channel; StopAll(true, false) then stops both,
        // while a free channel stays available.
        Assert.Same(loop, manager.Play(hum, true));
        manager.StopAll(true, false);
        Assert.False(manager.IsPlaying(hum) || manager.IsPlaying(talk));
        Assert.NotNull(manager.GetAvailableChannel());
    }

    [Fact]
    public void SoundEndsAfterItsClipLengthAndFreesItsChannel()
    {
        // A 1 s clip: at 0.9 s it plays and no other channel is free; by 1.1 s it has ended and
        // its own channel is returned.
        var beep = Asset("beep", 1f);
        var channel = manager.Play(beep, false);
        Seconds(.9f);
        Assert.True(manager.IsPlaying(beep));
        Assert.Null(manager.GetAvailableChannel());
        Seconds(.2f);
        Assert.False(manager.IsPlaying(beep));
        Assert.Same(channel, manager.GetAvailableChannel());
    }
}
