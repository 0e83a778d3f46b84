// Stand-in for the Unity engine's objects and components: only the members that src/ and example/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		/// <summary>
		/// The objects of the loaded scene. The example builds it anew on each level load.
		/// </summary>
		public static List<GameObject> scene = new List<GameObject>();

		public string tag = "Untagged";

		public bool activeSelf = true;

		public List<Component> components = new List<Component>();

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			GameObject.scene.Add(this);
		}

		public ParticleEmitter particleEmitter
		{
			get
			{
				return this.GetComponent<ParticleEmitter>();
			}
		}

		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in this.components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}

		/// <summary>
		/// Finds active objects only, as Unity does.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return GameObject.scene.Find((GameObject found) => found.activeSelf && found.tag == tag);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public string name
		{
			get
			{
				return this.gameObject.name;
			}
		}

		public Transform transform
		{
			get
			{
				return this.gameObject.transform;
			}
		}

		public AudioSource audio
		{
			get
			{
				return this.GetComponent<AudioSource>();
			}
		}

		public Rigidbody rigidbody
		{
			get
			{
				return this.GetComponent<Rigidbody>();
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// The calls that Invoke has put off, each with the scaled time at which it is due. The
		/// example makes them.
		/// </summary>
		public List<(string method, float due)> invokes = new List<(string method, float due)>();

		public void Invoke(string methodName, float time)
		{
			this.invokes.Add((methodName, Time.time + time));
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
