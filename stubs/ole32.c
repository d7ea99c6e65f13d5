/*
 * Stand-in for COM activation (ole32's CoCreateInstance), which Mono on Linux lacks. Mono loads
 * this file, built as libole32.so and found through LD_LIBRARY_PATH, to create a ComImport class;
 * it hands the CLSID to the managed stand-in of the component, ScriptDebuggerHost.StandIn.dll in
 * the same folder, through the Mono embedding functions that the mono process exports.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

#define REGDB_E_CLASSNOTREG ((int) 0x80040154)

extern void *mono_domain_get(void);
extern void *mono_domain_assembly_open(void *domain, const char *name);
extern void *mono_assembly_get_image(void *assembly);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
extern void *mono_object_unbox(void *obj);

int CoCreateInstance(const void *clsid, void *outer, unsigned int context, const void *iid, void **ppv)
{
	Dl_info info;
	char path[4096];
	const char *slash;
	void *assembly, *klass, *method, *result;
	void *args[1] = { (void *) clsid };

	*ppv = NULL;
	if (!dladdr((void *) CoCreateInstance, &info))
		return REGDB_E_CLASSNOTREG;
	slash = strrchr(info.dli_fname, '/');
	snprintf(path, sizeof path, "%.*sScriptDebuggerHost.StandIn.dll", slash ? (int) (slash + 1 - info.dli_fname) : 0, info.dli_fname);

	assembly = mono_domain_assembly_open(mono_domain_get(), path);
	if (!assembly)
		return REGDB_E_CLASSNOTREG;
	klass = mono_class_from_name(mono_assembly_get_image(assembly), "ScriptDebuggerHost.StandIn", "ClassFactory");
	method = klass ? mono_class_get_method_from_name(klass, "CreateInstance", 1) : NULL;
	if (!method)
		return REGDB_E_CLASSNOTREG;
	/* A Guid has the layout of a CLSID, so the CLSID is handed over as the value argument. */
	result = mono_runtime_invoke(method, NULL, args, NULL);
	*ppv = *(void **) mono_object_unbox(result);
	return *ppv ? 0 : REGDB_E_CLASSNOTREG;
}
