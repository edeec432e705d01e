// A stand-in for WebEye's WebCameraControl, a device library (a DirectShow webcam preview) that is
// not served and has no capture device under Mono. It holds the types and members the callers use:
// the control finds no cameras, so nothing can be captured and no frame is returned.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WebEye
{
    /// <summary>Identifies one video capture device.</summary>
    public class WebCameraId
    {
        public WebCameraId(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Shows the preview of a capture device and grabs its current frame.</summary>
    public class WebCameraControl : Control
    {
        public WebCameraControl()
        {
            BackColor = Color.Black;
        }

        /// <summary>The capture devices on this machine: none here.</summary>
        public IEnumerable<WebCameraId> GetVideoCaptureDevices()
        {
            return new WebCameraId[0];
        }

        public void StartCapture(WebCameraId camera)
        {
            if (camera == null)
                throw new ArgumentNullException("camera");
            throw new InvalidOperationException("Dispositivo de captura não encontrado: " + camera.Name);
        }

        /// <summary>The frame shown now; null while nothing is captured.</summary>
        public Bitmap GetCurrentImage()
        {
            return null;
        }

        public void StopCapture()
        {
        }
    }
}
