/*
 * Captures a Transform's local position, scale and Euler rotation into three Vector3Serialize
 * members for DataContract serialization, and writes them back onto a Transform. The values are
 * local, so restoring them under a different parent gives a different world placement.
 */
using System.Runtime.Serialization;

using UnityEngine;

namespace CoreSystem{
    [DataContract]
    public class TransformSerializer {
        [DataMember]
        public Vector3Serialize position;
        [DataMember]
        public Vector3Serialize scale;
        [DataMember]
        public Vector3Serialize rotation;

        public TransformSerializer() {
            position = new Vector3Serialize();
            // Scale defaults to 1 while position and rotation default to zero, so applying a new
            // instance resets a Transform instead of shrinking it to nothing.
            scale = new Vector3Serialize(1f, 1f, 1f);
            rotation = new Vector3Serialize();
        }
        public TransformSerializer(TransformSerializer d) {
            // Copies each member into a new Vector3Serialize, so the two instances share no member
            // objects.
            position = new Vector3Serialize(d.position);
            scale = new Vector3Serialize(d.scale);
            rotation = new Vector3Serialize(d.rotation);
        }
        public TransformSerializer(Transform d) {
            position = new Vector3Serialize(d.localPosition);
            scale = new Vector3Serialize(d.localScale);
            rotation = new Vector3Serialize(d.localEulerAngles);
        }
        /// <summary>
        /// Writes into d rather than reading from it, applying position, then scale, then rotation.
        /// </summary>
        public void GetTransform(Transform d) {
            d.localPosition = new Vector3(position.x, position.y, position.z);
            d.localScale = new Vector3(scale.x, scale.y, scale.z);
            d.localEulerAngles = new Vector3(rotation.x, rotation.y, rotation.z);
        }

        /// <summary>
        /// A null member on either side throws NullReferenceException.
        /// </summary>
        public bool Consistent(TransformSerializer d) {
            return
                this.position.Consistent(d.position) &&
                this.scale.Consistent(d.scale) &&
                this.rotation.Consistent(d.rotation);
        }
        public static bool Consistent(Transform o,Transform d) {
            return
                o.localPosition.x == d.localPosition.x &&
                o.localPosition.y == d.localPosition.y &&
                o.localPosition.z == d.localPosition.z &&
                o.localScale.x == d.localScale.x &&
                o.localScale.y == d.localScale.y &&
                o.localScale.z == d.localScale.z &&
                o.localEulerAngles.x == d.localEulerAngles.x &&
                o.localEulerAngles.y == d.localEulerAngles.y &&
                o.localEulerAngles.z == d.localEulerAngles.z ;
        }
    }

}
