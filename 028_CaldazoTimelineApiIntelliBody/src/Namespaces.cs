// A namespace that files of this part import with "using" but whose types none of them uses;
// declared here so those using lines resolve.
namespace Caldazo.Timeline.Api.Events { }
