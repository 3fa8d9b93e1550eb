/*
 * Short sounds of the touch screen. A Sound plays one wave file once, without waiting; where
 * the machine has no sound output the call does nothing. AudioFiles names the program's wave
 * files, which are written into the configuration folder when they are missing: the button
 * click is a 15 ms tick at 2 kHz.
 */
using System;
using System.IO;
using System.Media;

namespace NCTlib
{
  /// <summary>When a touch button plays its click sound.</summary>
  public enum AudioByClick
  {
    NONE = 0,
    Disable = NONE,
    atMouseDown,
    atMouseUp,
    atbothMouseActions,
  }

  public static class AudioFiles
  {
    /// <summary>Wave file of the button click.</summary>
    public static string ButtonClickAudio
    {
      get
      {
        string file = Config.PathNameConfig + "ButtonClick.wav";
        if (!File.Exists(file))
        {
          try { File.WriteAllBytes(file, Tick(2000, 15)); }
          catch { }
        }
        return file;
      }
    }

    /// <summary>A mono 16-bit wave of a decaying sine tone.</summary>
    private static byte[] Tick(int frequency, int milliseconds)
    {
      const int rate = 22050;
      int samples = rate * milliseconds / 1000;
      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter w = new BinaryWriter(ms))
      {
        w.Write(new char[] { 'R', 'I', 'F', 'F' });
        w.Write(36 + samples * 2);
        w.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
        w.Write(16);
        w.Write((short)1);
        w.Write((short)1);
        w.Write(rate);
        w.Write(rate * 2);
        w.Write((short)2);
        w.Write((short)16);
        w.Write(new char[] { 'd', 'a', 't', 'a' });
        w.Write(samples * 2);
        for (int i = 0; i < samples; i++)
        {
          double t = (double)i / rate;
          double env = 1.0 - (double)i / samples;
          w.Write((short)(Math.Sin(2 * Math.PI * frequency * t) * env * 12000));
        }
        w.Flush();
        return ms.ToArray();
      }
    }
  }

  public class Sound
  {
    private readonly string fileName;

    public Sound(string fileName)
    {
      this.fileName = fileName;
    }

    /// <summary>Starts the sound and returns at once.</summary>
    public void Play()
    {
      try
      {
        if (fileName == null || !File.Exists(fileName)) return;
        SoundPlayer p = new SoundPlayer(fileName);
        p.Play();
      }
      catch
      {
        // no sound device
      }
    }
  }
}
