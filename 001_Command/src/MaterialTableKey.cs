/*
 * Keys a lookup by a shader and texture pair, which the constructor can take from a material's
 * shader and mainTexture. Pass Comparer.instance to a Dictionary so that keys match by object
 * identity instead of the struct's default equality.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public struct MaterialTableKey
{
#region Comparer
    public class Comparer : IEqualityComparer<MaterialTableKey>
    {
        private static Comparer instance_;

        public Comparer()
        {
        }
        public static Comparer instance
        {
            get
            {
                if (instance_ == null)
                {
                    instance_ = new Comparer();
                }
                return instance_;
            }
        }

        /// <summary>
        /// Keys match only when both fields refer to the very same objects, or are both null.
        /// </summary>
        public bool Equals(MaterialTableKey _lhs, MaterialTableKey _rhs)
        {
            return object.ReferenceEquals(_lhs.shader, _rhs.shader) && object.ReferenceEquals(_lhs.texture, _rhs.texture);
        }

        /// <summary>
        /// A null field contributes 0. The texture hash is scaled by 1313 before the XOR, so
        /// swapping the two hashes does not give the same result.
        /// </summary>
        public int GetHashCode(MaterialTableKey _obj)
        {
            int nameHashCode = (_obj.shader != null) ? _obj.shader.GetHashCode() : 0;
            int guidHashCode = (_obj.texture != null) ? _obj.texture.GetHashCode() * 1313 : 0;
            return nameHashCode ^ guidHashCode;
        }
    }
#endregion

    public Shader shader;
    public Texture texture;

    public MaterialTableKey(Shader _shader, Texture _texture)
    {
        shader = _shader;
        texture = _texture;
    }
    public MaterialTableKey(Material _material)
        : this(_material.shader, _material.mainTexture)
    {
    }
}
