using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void CuredSqueedIsCountedAndReported()
	{
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Host.Register(9, () =>
		{
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			GameObject g = new GameObject("squeedCount") { tag = "squeeds" };
			g.AddComponent<analyticsController>();
			g.AddComponent<TextMesh>();
			g.AddComponent<Animator>();
			g.AddComponent<AudioSource>();
			squeed s = g.AddComponent<squeed>();
			s.counter = g.AddComponent<squeedCount>();
			s.counter.numNeededToExitLevel = 2;
			s.counter.fireworks = g;
			s.goopParticles = g.AddComponent<ParticleSystem>();
			s.cleanParticles = s.goopParticles;
		});
		Host.Start(9);
		Host.Step(Host.FrameTime);
		analyticsController.instance.startSession(1);
		Host.Find("squeedCount").SendMessage("isTriggered", true);
		Host.Step(Host.FrameTime);
		Assert.Equal("1/1", Host.Find("squeedCount").GetComponent<TextMesh>().text);
		Assert.Contains("session 1: collected squeed", log.ToString());
	}
}
