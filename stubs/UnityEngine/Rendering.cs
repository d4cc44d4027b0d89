// Stand-in for the Unity engine's rendering, UI, scenes and events: nothing is drawn; each keeps
// the state that src/ sets so that a program can read it.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        // Made by the host, as an asset would be.
        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }

        public Color color { get; set; }
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        private Material material_;
        [NonSerialized] private bool ownMaterial;

        // Hands this renderer its own copy of a material it shares.
        public Material material
        {
            get
            {
                if (!ownMaterial && material_ != null)
                {
                    material_ = new Material(material_);
                    ownMaterial = true;
                }
                return material_;
            }
            set
            {
                material_ = value;
                ownMaterial = true;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }

        public void Emit(int count) => particleCount += count;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public RectTransform rectTransform => GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>();
    }

    public class RawImage : Behaviour
    {
        public Texture texture { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene loaded;

        // Takes every object of the scene out and makes sceneName the loaded scene.
        public static void LoadScene(string sceneName)
        {
            Engine.Clear();
            loaded.name = sceneName;
        }

        public static Scene GetSceneAt(int index) => loaded;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
