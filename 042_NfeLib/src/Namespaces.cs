// A namespace that a file of this part imports with "using" but whose types it does not use;
// declared here so that using line resolves.
namespace DatabaseLib { }
